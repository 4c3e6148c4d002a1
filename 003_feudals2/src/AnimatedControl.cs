/*
 * Wraps the base Control show and hide with optional slide animations. When
 * GameState.animateWindows is off, the control is shown or hidden at once. Otherwise an
 * in-progress flag is raised and a block screen covers input. A TweenPosition moves the control,
 * and a coroutine on API.mainThread waits GameState.windowAnimDurationMillis before removing the
 * block screen and clearing the flag. A hide is ignored while the control is invisible or a show
 * animation is still running. An animated hide finishes by deactivating the GameObject and calling
 * hideImmediately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using Object = UnityEngine.Object;
namespace feudals2
{
	/// <summary>
	/// Контрол для анимированных окон
	/// </summary>
	public class AnimatedControl : Control
	{	
		public const int SHOW_MOVE_UP = 1;
		public const int SHOW_NOT_ANIMATE = 2;
		public const int SHOW_FROM_LEFT = 3;
		
		public const int HIDE_MOVE_DOWN = 10;
		public const int HIDE_NOT_ANIMATE = 11;
		public const int HIDE_TO_RIGHT = 12;

		public AnimatedControl()
		{
		}
		
		public override void show()
		{
			show(SHOW_MOVE_UP);
		}

		public void show(int showType)
		{
			// With animations off, the show(myClick, parentClick) overload runs and no in-progress
			// flag is set, so a later hide is never blocked.
			if (!GameState.animateWindows)
			{
				base.show(myClick, parentClick);
				return;
			}

			// The flag is raised before anything else so that hide() returns early until
			// endShowAnimation clears it.
			AnimatedShowInAction = true;
			base.show();
			switch (showType)
			{
				case SHOW_MOVE_UP:
					break;
				case SHOW_NOT_ANIMATE:
					base.show();
					NGUITools.SetActive(cntrl, true);
					AnimatedShowInAction = false;
					return;
				case SHOW_FROM_LEFT:
					break;
				default:
					break;
			}

			// The block screen stays up until endShowAnimation removes it, so input is blocked for
			// the whole slide.
			CommonHelper.showBlockScreen();
			API.mainThread.StartCoroutine(animatedShow(cntrl, showType));
		}
		
		private IEnumerator animatedShow(GameObject cntrl, int showType)
		{
			// Yields one frame, so positioning and tweening happen on the frame after base.show
			// ran.
			yield return true;

			switch (showType)
			{
				case SHOW_MOVE_UP:
					NGUITools.SetActive(cntrl, true);
					// Starts one active height below the resting row. For example, with height 600
					// and windowPositionY 20, the control starts at y -580 and tweens up to 20.
					cntrl.transform.localPosition = new Vector3(0, -getActiveHeight() + GameState.windowPositionY, 0);
					TweenPosition.Begin(cntrl, GameState.windowAnimDuration, new Vector3(0, GameState.windowPositionY, 0));
					break;
				case SHOW_FROM_LEFT:
					NGUITools.SetActive(cntrl, true);
					// Starts 2048 units to the left at the resting height and slides to x 0.
					cntrl.transform.localPosition = new Vector3(-2048, GameState.windowPositionY, 0);  
					TweenPosition.Begin(cntrl, GameState.windowAnimDuration, new Vector3(0, GameState.windowPositionY, 0));
					break;
				default:
					break;
			}
			API.mainThread.StartCoroutine(endShowAnimation(showType));
			
			yield break;
			
		}
		public IEnumerator endShowAnimation(int showType)
		{
			// Waits for the millisecond value GameState.windowAnimDurationMillis, which is
			// separate from the windowAnimDuration seconds passed to the tween.
			yield return new WaitForTime(GameState.windowAnimDurationMillis);
			CommonHelper.hideBlockScreen();
			AnimatedShowInAction = false;
		}
		
		public override void hide()
		{
			// Only the window named "AssistantBigWindow" slides right, and only when
			// GameState.lastDialog is set; otherwise it closes without animation. Every other
			// window slides down.
			if (((GameObject)cntrl).name == "AssistantBigWindow")
			{
				if (GameState.lastDialog)
				{
					hide(HIDE_TO_RIGHT);
				}
				else
				{
					hide(HIDE_NOT_ANIMATE);
				}
			}
			else
			{
				hide(HIDE_MOVE_DOWN);
			}
		}

		public void hide(int hideType)
		{
			// Also blocks hides that arrive during a show animation, so a show cannot be cut off
			// halfway.
			if (!isVisible() || AnimatedShowInAction)
			{
				return;
			}
						
			if (!GameState.animateWindows)
			{
				base.hide();
				NGUITools.SetActive(cntrl, false);
				return;
			}

			AnimatedHIdeInAction = true;
			switch (hideType)
			{
				case HIDE_MOVE_DOWN:
					// Snaps to the resting row first, so the slide always covers exactly one
					// active height downward.
					cntrl.transform.localPosition = new Vector3(0, GameState.windowPositionY, 0);
					TweenPosition.Begin(cntrl, GameState.windowAnimDuration, new Vector3(0, -getActiveHeight() + GameState.windowPositionY, 0));
					break;
				case HIDE_NOT_ANIMATE:
					base.hide();
					AnimatedHIdeInAction = false;
					return;
				case HIDE_TO_RIGHT:
					cntrl.transform.localPosition = new Vector3(0, GameState.windowPositionY, 0);
					TweenPosition.Begin(cntrl, GameState.windowAnimDuration, new Vector3(2048, GameState.windowPositionY, 0));
					break;
				default:
					break;
			}
			CommonHelper.showBlockScreen();
			API.mainThread.StartCoroutine(endHideAnimation(this, hideType));
		}

		/// <summary>
		/// Skips the visibility and in-progress checks of hide(int) and clears the hide flag
		/// directly.
		/// </summary>
		public void hideImmediately()
		{
			base.hide();
			AnimatedHIdeInAction = false;
		}

		/// <summary>
		/// Runs after the tween has had time to finish. It deactivates the GameObject, then calls
		/// the plain base hide through hideImmediately.
		/// </summary>
		IEnumerator endHideAnimation(AnimatedControl window, int hideType)
		{
			yield return new WaitForTime(GameState.windowAnimDurationMillis);
			CommonHelper.hideBlockScreen();
			NGUITools.SetActive(window.cntrl,false);
			window.hideImmediately();
			AnimatedHIdeInAction = false;
		}
	}
}
