/*
 * Builds the right-edge menu and its expandable side bar. The constructor finds the buttons,
 * anchors the panel to the top right and shifts it 30 units right before storing nativePosition.
 * Both show overloads start show1 on the next frame. On a first opening it slides in from 225
 * units right; later it either moves 510 units left to expose the side bar or returns to rest.
 * show1 then binds every button's click handler. moveLeft and moveRight also hide or show the top
 * bars and bonus slider outside state 4, and switch an invisible nullWindow that closes the side
 * bar when clicked.
 */
using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;
using UnityEngine;
namespace feudals2
{
	/// <summary>
	/// Вьюпорт для кнопок в карте справа
	/// </summary>
	public class ViewPortRight : Control
	{
		/// <summary>
		/// Set back to true by hide and to false by showAnim, so each show after a hide slides in
		/// from the side.
		/// </summary>
		private bool firstOpen = true;

		//кнопки справа
		private GameObject mapBtn;
		private GameObject mailBtn;

		private GameObject clanBtn;
		private GameObject otherBtn;
		private GameObject armyBtn;
		private GameObject buildBtn;
		private GameObject premiumBtn;

		//счетчик новых сообщений
		private GameObject count;
		private UILabel countLabel;

		//кнопки с сообщениями
		private GameObject quests;
		private GameObject market;
		private GameObject marks;
		private GameObject marksMap;
		private GameObject sciences;
		private GameObject rating;
		private GameObject achievements;
		private GameObject profile;
		private GameObject updateButton;
		private GameObject vacation;
		private GameObject invite;
		private GameObject faq;
		private GameObject settings;
		private GameObject constructor;
		private GameObject armiesMap;
		private GameObject comeback;
		private GameObject city;
		private GameObject nullWindow;

		private bool showSideBar;
		private Vector2 nativePosition;
		public ViewPortRight()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ViewportRight");
			mapBtn = getChildByName("Map");
			mailBtn = getChildByName("Mail");

			clanBtn = getChildByName("Clan");
			otherBtn = getChildByName("More");
			armyBtn = getChildByName("Armies");
			buildBtn = getChildByName("Constr");
			premiumBtn = getChildByName("Premium");

			count = getChildByName("MailRedRound");
			countLabel = getChildByName("MailCount").GetComponent<UILabel>();

			quests = getChildByName("Quests");
			market = getChildByName("Market");
			marks = getChildByName("Marks");
			marksMap = getChildByName("MarksMap");
			sciences = getChildByName("Sciences");
			rating = getChildByName("Rating");
			achievements = getChildByName("Achievements");
			profile = getChildByName("Profile");
			updateButton = getChildByName("Update");
			vacation = getChildByName("Vacation");
			invite = getChildByName("Invite");
			faq = getChildByName("FAQ");
			settings = getChildByName("Settings");
			constructor = getChildByName("Constructor");
			armiesMap = getChildByName("ArmiesMap");
			comeback = getChildByName("Comeback");
			city = getChildByName("City");
			nullWindow = ControlCollection.getControlChildByName(cntrl, "NullWindow");
			
			moveTopScreen();
			moveRightScreen();

            // When the aspect ratio is 1, the panel sits 120 units higher.
            if (GameState.aspectRatio == 1)
            {
                cntrl.transform.localPosition = new Vector3(cntrl.transform.localPosition.x, cntrl.transform.localPosition.y + 120);
            }

			// The resting position includes the 30-unit shift. For example, an anchored x of 500
			// rests at 530.
			nativePosition = cntrl.transform.localPosition;
			cntrl.transform.localPosition = new Vector2(nativePosition.x + 30, nativePosition.y);
			nativePosition = cntrl.transform.localPosition;
		}

		public bool ShowSideBar
		{
			get { return showSideBar; }
		}

		public override void show()
		{
			// The parameterless show always opens with the side bar collapsed.
			showSideBar = false;
			base.show();
			API.mainThread.StartCoroutine(show1(this, false));
		}

		public void show(bool showSideBar)
		{
			this.showSideBar = showSideBar;
			base.show();
			API.mainThread.StartCoroutine(show1(this, showSideBar));
		}
		public void showAnim()
		{
			base.show();
			firstOpen = false;
			// Starts 225 units right of the resting position and slides in.
			cntrl.transform.localPosition = new Vector2(nativePosition.x + 225, nativePosition.y);
			TweenPosition.Begin(cntrl, 0.3f, nativePosition);
		}

		public override void hide()
		{
			// Also closes the side-bar catcher and resets firstOpen for the next show.
			NGUITools.SetActive(nullWindow, false);
			firstOpen = true;
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x + 225, nativePosition.y));
			API.mainThread.StartCoroutine(hideControl(this));
		}

		private static IEnumerator hideControl(ViewPortRight control)
		{
			yield return new WaitForTime(300);
			control.parentHide();
		}
		private void parentHide()
		{
			base.hide();
		}
		public void moveLeft()
		{
			showSideBar = true;
			// State 4 leaves the top bars and bonus slider alone.
			if (GameState.currentState != 4)
			{
				ViewPortTop vptop = (ViewPortTop)ControlCollection.getInstance().getNamedControl("ViewportTop");
				vptop.hide();
				ViewPortTopLeft vptopleft = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
				vptopleft.hide();
				UserBonusControl bonus = (UserBonusControl) ControlCollection.getInstance().getNamedControl("BonusSlider");
				bonus.hide();
			}
			// Slides 510 units left of rest to reveal the side bar; nullWindow then catches clicks
			// outside it.
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x - 510, nativePosition.y));
			NGUITools.SetActive(nullWindow, true);	
			// Clicking the catcher collapses the side bar through IShowViewportRightClick(false).
			ControlCollection.setOnClick(nullWindow, new IShowViewportRightClick(false));
		}

		public void moveRight()
		{
			showSideBar = false;
			if (GameState.currentState != 4)
			{
				ViewPortTop vptop = (ViewPortTop)ControlCollection.getInstance().getNamedControl("ViewportTop");
				vptop.show();
				ViewPortTopLeft vptopleft = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
				vptopleft.show();
				UserBonusControl bonus = (UserBonusControl)ControlCollection.getInstance().getNamedControl("BonusSlider");
				bonus.show();
			}
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x, nativePosition.y));
			NGUITools.SetActive(nullWindow, false);
		}

		public static IEnumerator show1(ViewPortRight ctrl, bool showSideBar)
		{
			// Yields one frame, so the coroutine runs after base.show has activated the panel.
			yield return true;

			if (ctrl.firstOpen)
			{
				ctrl.showAnim();
			}
			else if(ctrl.showSideBar) 
			{
				ctrl.moveLeft();
			}
			else 
			{
				ctrl.moveRight();
			}

			ControlCollection.setOnClick(ctrl.mapBtn, new ISwitchMapClick());
			ControlCollection.setOnClick(ctrl.mailBtn, new IOpenReportsClick(0, 1, 10));

			ControlCollection.setOnClick(ctrl.clanBtn, new IOpenClanCategoryClick(null, 10));
			ControlCollection.setOnClick(ctrl.armyBtn, new IOpenArmyCategoryWindowClick(null));
			ControlCollection.setOnClick(ctrl.buildBtn, new IOpenBuildingCategoryClick(null));
			ControlCollection.setOnClick(ctrl.premiumBtn, new IOpenPremiumClick(null, 10));
			
			if (ctrl.firstOpen)
			{
				yield break;
			}
			
			// The "More" button toggles: it collapses an open side bar and expands a closed one.
			if (ctrl.showSideBar)
			{
				ControlCollection.setOnClick(ctrl.otherBtn, new IShowViewportRightClick(false));
			}
			else
			{
				ControlCollection.setOnClick(ctrl.otherBtn, new IShowViewportRightClick(true));
			}
			ControlCollection.setOnClick(ctrl.quests, new IOpenQuestClick(null, 10));
			ControlCollection.setOnClick(ctrl.market, new IOpenMarketClick(11));
			ControlCollection.setOnClick(ctrl.marks, new IOpenMarksClick(null, 10));
			ControlCollection.setOnClick(ctrl.marksMap, new IOpenArmyCategoryWindowClick(null));
			ControlCollection.setOnClick(ctrl.sciences, new IOpenScienceWindowClick(null, 1, 10));
			ControlCollection.setOnClick(ctrl.rating, new IOpenRatingCategoryWindowClick(null, 10));
			ControlCollection.setOnClick(ctrl.achievements, new IOpenAchivmentsClick(null, GameState.currentUser.id, 10));
			ControlCollection.setOnClick(ctrl.profile, new IOpenUserProfileClick(null, GameState.currentUser.id, 10));
			ControlCollection.setOnClick(ctrl.updateButton, new IAuthClick());
			ControlCollection.setOnClick(ctrl.settings, new IOpenSettingsClick(null, 10));
			ControlCollection.setOnClick(ctrl.constructor, new ISetConstructorMode(true));
			ControlCollection.setOnClick(ctrl.city, new ISwitchMapClick());
			ControlCollection.setOnClick(ctrl.armiesMap, new IOpenMarksClick(null, 10));
			// The comeback target is the current city's cellCoordinates at the moment show1 runs.
			ControlCollection.setOnClick(ctrl.comeback, new ISetViewPortToTilePositionClick(GameState.currentCity.cellCoordinates));
			
			ctrl.update();

			yield break;
		}
	}
}
