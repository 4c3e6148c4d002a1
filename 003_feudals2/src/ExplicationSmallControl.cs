/*
 * Shows a small message window in one of four layouts: no buttons, one, two, or green and red.
 * Each show method stores the text and clicks, shows the window and starts show1 on the
 * main-thread runner. show1 waits one frame, resets the label height and the Sprite child's
 * RunningWindow value, switches on the buttons for the type and calls update to write the texts
 * and bind the clicks. In the no-button layout the Sprite itself closes the window on click. hide
 * moves the Sprite back to a fixed x position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
namespace feudals2
{
	class ExplicationSmallControl : Control
	{
		/// <summary>
		/// Type 5 is handled only in show1. update then writes just the window text, because its
		/// switch has no case 5.
		/// </summary>
		private int type;//1-one button, 2-two buttons, 4 - a green and a red button, 5 - show explication
		private string windowText;
		private string buttonText1;
		private string buttonText2;
		private IClick click1;
		private IClick click2;
		private string crystalCount;
		private UILabel windowLabel;
		private GameObject button;
		private GameObject button1;
		private GameObject button2;
		private GameObject buttonGreen;
		private GameObject buttonRed;
		private UILabel buttonLabel;
		private UILabel button1Label;
		private UILabel button2Label;
		private UILabel buttonGreenLabel;
		private UILabel buttonRedLabel;
		public ExplicationSmallControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ExplicationSmallWindow");
			windowLabel = getChildByName("Label").GetComponent<UILabel>();
			button = getChildByName("Button");
			button1 = getChildByName("Button1");
			button2 = getChildByName("Button2");
			buttonGreen = getChildByName("ButtonGreen");
			buttonRed = getChildByName("ButtonRed");
			buttonLabel = getChildByName("ButtonText").GetComponent<UILabel>();
			button1Label = getChildByName("Button1Text").GetComponent<UILabel>();
			button2Label = getChildByName("Button2Text").GetComponent<UILabel>();
			buttonGreenLabel = getChildByName("ButtonGreenText").GetComponent<UILabel>();
			buttonRedLabel = getChildByName("ButtonRedText").GetComponent<UILabel>();
			
			
		}
		public void showNoneButton(string text)
		{			
			type = 5;
			windowText = text;
			base.show();
			
			API.mainThread.StartCoroutine(show1(this));
		}	
		
		/// <summary>
		/// The shorter overloads fill in the avatar name "window_quest_avatar" and animate as true,
		/// then forward to the six-argument version.
		/// </summary>
		public void showOneButton(string text, string buttonText, IClick click, string windowSID)
		{
			showOneButton(text, buttonText, click, windowSID, "window_quest_avatar");
		}
		public void showOneButton(string text, string buttonText, IClick click, string windowSID, string avatarImgName)
		{
			showOneButton(text, buttonText, click, windowSID, avatarImgName, true);
		}
		public void showOneButton(string text, string buttonText, IClick click, string windowSID, string avatarImgName, bool animate)
		{
			// Only the one-button path hides the viewport and the building and map indicators
			// before the window shows.
			ControlHelper.hideViewPort();
			IndicatorCollection.hideAllBuildingIndicators();
			IndicatorCollection.hideAllMapIndicators();
			type = 1;
			windowText = text;
			buttonText1 = buttonText;
			click1 = click;
			// windowSID is not declared in this class, so it is inherited from Control.
			this.windowSID = windowSID;
			base.show();

			API.mainThread.StartCoroutine(show1(this));
		}

		/// <summary>
		/// Uses "default" as the window SID.
		/// </summary>
		public void showOneButton(string text, string buttonText, IClick click)
		{
			showOneButton(text, buttonText, click, "default", "window_quest_avatar");
		}

		public void showTwoButton(string text, string buttonText1, string buttonText2, IClick click1, IClick click2)
		{
			type = 2;
			windowText = text;
			this.buttonText1 = buttonText1;
			this.buttonText2 =  buttonText2;
			this.click1 = click1;
			this.click2 = click2;
			base.show();

			API.mainThread.StartCoroutine(show1(this));
		}
		public void showGreenRedButton(string text, string buttonText1, string buttonText2, IClick click1, IClick click2)
		{
			type = 4;
			windowText = text;
			this.buttonText1 = buttonText1;
			this.buttonText2 =  buttonText2;
			this.click1 = click1;
			this.click2 = click2;
			base.show();

			API.mainThread.StartCoroutine(show1(this));
		}

		public static IEnumerator show1(ExplicationSmallControl ctrl)
		{
			yield return true;
			// Puts the label back at y 40 on every show so that an earlier type 5, which moves it
			// to 0, does not carry over.
			ctrl.windowLabel.transform.localPosition = new Vector2(ctrl.windowLabel.transform.localPosition.x, 40f);
			
			// Resets the RunningWindow value before each layout so every show starts from the same
			// value.
			ctrl.getChildByName("Sprite").GetComponent<RunningWindow>().passed = 0.11f;
			// Clears the Sprite's click first so that only type 5 leaves a close handler on it.
			ControlCollection.setOnClick(	ctrl.getChildByName("Sprite"), null);
			switch (ctrl.type)
			{
			case 5:
				NGUITools.SetActive(ctrl.button, false);
				NGUITools.SetActive(ctrl.button1, false);
				NGUITools.SetActive(ctrl.button2, false);
				NGUITools.SetActive(ctrl.buttonGreen, false);
				NGUITools.SetActive(ctrl.buttonRed, false);
				// With no buttons, the text is moved down to y 0.
				ctrl.windowLabel.transform.localPosition = new Vector2(ctrl.windowLabel.transform.localPosition.x, 0f);

				ControlCollection.setOnClick(	ctrl.getChildByName("Sprite"), new ICloseClick(ctrl));
				break;
			case 1:
				NGUITools.SetActive(ctrl.button, true);
				NGUITools.SetActive(ctrl.button1, false);
				NGUITools.SetActive(ctrl.button2, false);
				NGUITools.SetActive(ctrl.buttonGreen, false);
				NGUITools.SetActive(ctrl.buttonRed, false);
				
				break;
			case 2:
				NGUITools.SetActive(ctrl.button, false);
				NGUITools.SetActive(ctrl.button1, true);
				NGUITools.SetActive(ctrl.button2, true);
				NGUITools.SetActive(ctrl.buttonGreen, false);
				NGUITools.SetActive(ctrl.buttonRed, false);
				
				break;
			case 4:
				NGUITools.SetActive(ctrl.button, false);
				NGUITools.SetActive(ctrl.button1, false);
				NGUITools.SetActive(ctrl.button2, false);
				NGUITools.SetActive(ctrl.buttonGreen, true);
				NGUITools.SetActive(ctrl.buttonRed, true);

				break;
			}

			ctrl.update();
		}

		public override void hide()
		{
			base.hide();
			// Restores the Sprite to a fixed x and keeps its current y.
			getChildByName("Sprite").transform.localPosition = new Vector2(-1076.9f, getChildByName("Sprite").transform.localPosition.y);
		}
		public override void update()
		{
			windowLabel.text = windowText;
			switch (type)
			{
			case 1:
				buttonLabel.text = buttonText1;
				ControlCollection.setOnClick(button, click1);
				break;
			case 2:
				button1Label.text = buttonText1;
				button2Label.text = buttonText2;
				ControlCollection.setOnClick(button1, click1);
				ControlCollection.setOnClick(button2, click2);
				break;
			case 4:
				buttonGreenLabel.text = buttonText1;
				buttonRedLabel.text = buttonText2;
				ControlCollection.setOnClick(buttonGreen, click1);
				ControlCollection.setOnClick(buttonRed, click2);
				break;
			}
			
		}
	}
}
