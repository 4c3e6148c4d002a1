/*
 * Shows a timed notification banner. show plays the two panels' open animations, reveals the text
 * after a delay and schedules hide after SHOW_TIME. hide hides the text, plays the reverse
 * animations and runs the base hide after a further delay. Every delay runs as a coroutine on
 * API.mainThread.
 */
using System.Collections;
using SynelixFeudals;
using feudals2;
using UnityEngine;

namespace feudals2
{
	class NotificationControl : Control
	{
		private const int SHOW_TIME=2000;
		
		private UILabel message;
		private TweenAlpha tweenAlpha;
		private Animation animUp;
		private Animation animDown;
		private Animation animText;
		
		public NotificationControl() : base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("Notification");
			message = getChildByName("Text").GetComponent<UILabel>();
			animUp = getChildByName("PanelUp").GetComponent<Animation>();
			animDown = getChildByName("PanelDown").GetComponent<Animation>();
			animText = getChildByName("Text").GetComponent<Animation>();
			tweenAlpha = getChildByName("Text").GetComponent<TweenAlpha>();
		}
		
		public override void show()
		{
			show("SET STRING!");
		}
		
		public void show(string text)
		{
			base.show();
			message.text = CommonHelper.translitString(text);
			
			animUp.Play("NotificationUp");
			animDown.Play("NotificationDown");
			
			API.mainThread.StartCoroutine(showText());
			API.mainThread.StartCoroutine(startHide());
		}
		
		public override void hide()
		{
			NGUITools.SetActive(message.gameObject,false);
			animUp.Play("NotificationUpReverse");
			animDown.Play("NotificationDownReverse");
			
			API.mainThread.StartCoroutine(hideControl(this));
		}

		/// <summary>
		/// Lets the static coroutine reach the base hide, bypassing this class's own hide override.
		/// </summary>
		private void parentHide()
		{
			base.hide();
		}
		
		public static IEnumerator hideControl(NotificationControl cntrl){
			yield return new WaitForTime(750);
			cntrl.parentHide();
		}
		
		public IEnumerator startHide()
		{
			yield return new WaitForTime(SHOW_TIME);
			hide();
		}
		public IEnumerator showText()
		{
			yield return new WaitForTime(750);
			NGUITools.SetActive(message.gameObject,true);
		}
		
		/// <summary>
		/// The coroutine yields one frame before looking up the named control and showing it.
		/// </summary>
		public static void Show(string text)
		{
			API.mainThread.StartCoroutine(_show(text));
		}
		
		private static IEnumerator _show(string text)
		{
			yield return true;
			NotificationControl ctrl = ControlCollection.getInstance().getNamedControl("Notification") as NotificationControl;
			ctrl.show(text);
		}
	}
	
}
