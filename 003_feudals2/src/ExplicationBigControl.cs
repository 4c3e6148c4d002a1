/*
 * Shows a large message window in one of three layouts. Each show method stores the text, button
 * labels and clicks, shows the window, then starts show1 on the main-thread runner. show1 waits
 * one frame, switches on the button set for the layout and calls update, which writes the texts
 * and binds the clicks. update reads the stored fields, so each show method must set them before
 * show1 runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
namespace feudals2
{
	public class ExplicationBigControl : Control
	{
		/// <summary>
		/// Selects the layout in both show1 and update. A value other than 1 to 3 leaves button
		/// visibility, labels and clicks unchanged.
		/// </summary>
		private int type;//1 - one button, 2 - two buttons, 3 - one button and a crystal button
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
		private GameObject buttonCrystal;
		private UILabel buttonLabel;
		private UILabel button1Label;
		private UILabel button2Label;
		private UILabel buttonCrystalLabel;
		private UILabel crystalLabel;

		public ExplicationBigControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ExplicationBigWindow");
			windowLabel = getChildByName("Text").GetComponent<UILabel>();
			button = getChildByName("Button");
			button1 = getChildByName("Button1");
			button2 = getChildByName("Button2");
			buttonCrystal = getChildByName("ButtonCrystal");
			buttonLabel = getChildByName("ButtonText").GetComponent<UILabel>();
			button1Label = getChildByName("Button1Text").GetComponent<UILabel>();
			button2Label = getChildByName("Button2Text").GetComponent<UILabel>();
			buttonCrystalLabel = getChildByName("ButtonCrystalText").GetComponent<UILabel>();
			crystalLabel = getChildByName("CrystalCount").GetComponent<UILabel>();
		}
		public void showOneButton(string text, string buttonText, IClick click)
		{			
			type = 1;
			windowText = text;
			buttonText1 = buttonText;
			click1 = click;
			base.show();

			API.mainThread.StartCoroutine(show1(this));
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
		public void showCrystalButton(string text, string buttonText1, string buttonText2, IClick click1, IClick click2, int crystalCount)
		{
			type = 3;
			windowText = text;
			this.buttonText1 = buttonText1;
			this.buttonText2 =  buttonText2;
			this.click1 = click1;
			this.click2 = click2;
			// Stored as text because it only fills the CrystalCount label. For example, 250
			// becomes "250".
			this.crystalCount = crystalCount.ToString();
			base.show();

			API.mainThread.StartCoroutine(show1(this));

		}
		public static IEnumerator show1(ExplicationBigControl ctrl)
		{
			// Yielding once moves the button toggling and update to a later frame than the show
			// call that started the coroutine.
			yield return true;
			switch (ctrl.type)
			{
			case 1:
				NGUITools.SetActive(ctrl.button, true);
				NGUITools.SetActive(ctrl.button1, false);
				NGUITools.SetActive(ctrl.button2, false);
				NGUITools.SetActive(ctrl.buttonCrystal, false);

				break;
			case 2:
				NGUITools.SetActive(ctrl.button, false);
				NGUITools.SetActive(ctrl.button1, true);
				NGUITools.SetActive(ctrl.button2, true);
				NGUITools.SetActive(ctrl.buttonCrystal, false);

				break;
			// Layout 3 shows Button1 for the first click and ButtonCrystal for the second, while
			// Button2 stays hidden.
			case 3:
				NGUITools.SetActive(ctrl.button, false);
				NGUITools.SetActive(ctrl.button1, true);
				NGUITools.SetActive(ctrl.button2, false);
				NGUITools.SetActive(ctrl.buttonCrystal, true);
				break;			
			}

			ctrl.update();
		}
		public override void hide()
		{
			base.hide();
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
			case 3:
				button1Label.text = buttonText1;
				// In layout 3 the second text labels the crystal button, and the count goes to its
				// own label.
				buttonCrystalLabel.text = buttonText2;
				crystalLabel.text = crystalCount;
				ControlCollection.setOnClick(button1, click1);
				ControlCollection.setOnClick(buttonCrystal, click2);
				break;
			}
			
		}
	}
}
