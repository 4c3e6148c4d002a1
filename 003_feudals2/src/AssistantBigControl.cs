/*
 * Shows a large assistant dialog with an avatar, a text and one of four button layouts: a single
 * button, two buttons, a button paired with a crystal-priced button, or a green and a red button.
 * Each public show method stores its text, handlers and a layout number in fields, shows the
 * window, then starts the show1 coroutine on API.mainThread. After one yield, show1 activates only
 * the button objects of that layout and calls update, which copies the stored texts and handlers
 * onto the visible widgets. show1 reads the fields only when it resumes, so a later show call made
 * before then decides the layout.
 */
namespace feudals2
{
    using System.Collections;
    using UnityEngine;

    public class AssistantBigControl : AnimatedControl
    {
        /// <summary>
        /// Layout number read by show1 and update: 1 single button, 2 two buttons, 3 button plus
        /// crystal button, 4 green and red buttons.
        /// </summary>
        private int type;
        private string windowText;
        private string buttonText1;
        private string buttonText2;
        private string avatarImgName;
        private IClick click1;
        private IClick click2;
        /// <summary>
        /// Kept as text because update assigns it straight to crystalLabel.
        /// </summary>
        private string crystalCount;
        private UILabel windowLabel;
        private GameObject button;
        private GameObject button1;
        private GameObject button2;
        private GameObject buttonCrystal;
        private GameObject buttonGreen;
        private GameObject buttonRed;
        private GameObject gerold;
        private UILabel buttonLabel;
        private UILabel button1Label;
        private UILabel button2Label;
        private UILabel buttonCrystalLabel;
        private UILabel crystalLabel;
        private UILabel buttonGreenLabel;
        private UILabel buttonRedLabel;

        /// <summary>
        /// All child widgets are looked up once, under the window object that this constructor
        /// assigns to cntrl.
        /// </summary>
        public AssistantBigControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("AssistantBigWindow");
            this.windowLabel = this.getChildByName("Text").GetComponent<UILabel>();
            this.button = this.getChildByName("Button");
            this.button1 = this.getChildByName("Button1");
            this.button2 = this.getChildByName("Button2");
            this.buttonCrystal = this.getChildByName("ButtonCrystal");
            this.buttonGreen = this.getChildByName("ButtonGreen");
            this.buttonRed = this.getChildByName("ButtonRed");
            this.gerold = this.getChildByName("Gerold");
            this.buttonLabel = this.getChildByName("ButtonText").GetComponent<UILabel>();
            this.button1Label = this.getChildByName("Button1Text").GetComponent<UILabel>();
            this.button2Label = this.getChildByName("Button2Text").GetComponent<UILabel>();
            this.buttonCrystalLabel = this.getChildByName("ButtonCrystalText").GetComponent<UILabel>();
            this.crystalLabel = this.getChildByName("CrystalCount").GetComponent<UILabel>();
            this.buttonGreenLabel = this.getChildByName("ButtonGreenText").GetComponent<UILabel>();
            this.buttonRedLabel = this.getChildByName("ButtonRedText").GetComponent<UILabel>();
        }

        public void showOneButton(string text, string buttonText, IClick click, string windowSID)
        {
            this.showOneButton(text, buttonText, click, windowSID, "window_quest_avatar");
        }

        public void showOneButton(string text, string buttonText, IClick click, string windowSID, string avatarImgName)
        {
            this.showOneButton(text, buttonText, click, windowSID, avatarImgName, true);
        }

        /// <summary>
        /// Of the show methods, only this one hides the viewport and the indicators and sets
        /// windowSID. The two-, crystal- and green/red-button variants leave those untouched.
        /// </summary>
        public void showOneButton(string text, string buttonText, IClick click, string windowSID, string avatarImgName, bool animate)
        {
            ControlHelper.hideViewPort();
            IndicatorCollection.hideAllBuildingIndicators();
            IndicatorCollection.hideAllMapIndicators();
            this.type = 1;
            this.windowText = text;
            this.buttonText1 = buttonText;
            this.click1 = click;
            this.windowSID = windowSID;
            this.avatarImgName = avatarImgName;
            // Chooses the argument passed to the inherited show: 3 when animate is true and 2
            // otherwise.
            if (animate)
            {
                this.show(3);
            }
            else
            {
                this.show(2);
            }
            // Button visibility and labels are applied by the coroutine one frame after show, not
            // within this call.
            API.mainThread.StartCoroutine(show1(this));
        }

        /// <summary>
        /// This overload passes "default" as windowSID. Like the two-argument avatar overload, it
        /// leads to the animated path.
        /// </summary>
        public void showOneButton(string text, string buttonText, IClick click)
        {
            this.showOneButton(text, buttonText, click, "default", "window_quest_avatar");
        }

        /// <summary>
        /// click1 goes to Button1 and click2 to Button2. A click on the window itself is bound to
        /// close it.
        /// </summary>
        public void showTwoButton(string text, string buttonText1, string buttonText2, IClick click1, IClick click2)
        {
            this.type = 2;
            this.windowText = text;
            this.buttonText1 = buttonText1;
            this.buttonText2 = buttonText2;
            this.click1 = click1;
            this.click2 = click2;
            this.avatarImgName = "window_quest_avatar";
            base.show();
            API.mainThread.StartCoroutine(show1(this));
        }

        /// <summary>
        /// buttonText2 and click2 belong to the crystal button, and crystalCount is shown next to
        /// that button. Button2 remains hidden in this layout.
        /// </summary>
        public void showCrystalButton(string text, string buttonText1, string buttonText2, IClick click1, IClick click2, int crystalCount)
        {
            this.type = 3;
            this.windowText = text;
            this.buttonText1 = buttonText1;
            this.buttonText2 = buttonText2;
            this.click1 = click1;
            this.click2 = click2;
            // Formatted once with int.ToString, so update only copies the string.
            this.crystalCount = crystalCount.ToString();
            this.avatarImgName = "window_quest_avatar";
            base.show();
            API.mainThread.StartCoroutine(show1(this));
        }

        public void showGreenRedButton(string text, string buttonText1, string buttonText2, IClick click1, IClick click2)
        {
            this.type = 4;
            this.windowText = text;
            this.buttonText1 = buttonText1;
            this.buttonText2 = buttonText2;
            this.click1 = click1;
            this.click2 = click2;
            this.avatarImgName = "window_quest_avatar";
            base.show();
            API.mainThread.StartCoroutine(show1(this));
        }

        /// <summary>
        /// Static coroutine that receives the control explicitly. It handles the four layout
        /// numbers, and any other type value leaves every button as it was before update runs.
        /// </summary>
        public static IEnumerator show1(AssistantBigControl ctrl)
        {
            // Yielding a plain object makes Unity resume the coroutine on the next frame, after
            // the show call has returned.
            yield return true;
            switch (ctrl.type)
            {
                case 1:
                    NGUITools.SetActive(ctrl.button, true);
                    NGUITools.SetActive(ctrl.button1, false);
                    NGUITools.SetActive(ctrl.button2, false);
                    NGUITools.SetActive(ctrl.buttonCrystal, false);
                    NGUITools.SetActive(ctrl.buttonGreen, false);
                    NGUITools.SetActive(ctrl.buttonRed, false);
                    break;

                case 2:
                    NGUITools.SetActive(ctrl.button, false);
                    NGUITools.SetActive(ctrl.button1, true);
                    NGUITools.SetActive(ctrl.button2, true);
                    NGUITools.SetActive(ctrl.buttonCrystal, false);
                    NGUITools.SetActive(ctrl.buttonGreen, false);
                    NGUITools.SetActive(ctrl.buttonRed, false);
                    break;

                // The crystal layout reuses Button1 for its first choice and replaces Button2 with
                // ButtonCrystal.
                case 3:
                    NGUITools.SetActive(ctrl.button, false);
                    NGUITools.SetActive(ctrl.button1, true);
                    NGUITools.SetActive(ctrl.button2, false);
                    NGUITools.SetActive(ctrl.buttonCrystal, true);
                    NGUITools.SetActive(ctrl.buttonGreen, false);
                    NGUITools.SetActive(ctrl.buttonRed, false);
                    break;

                case 4:
                    NGUITools.SetActive(ctrl.button, false);
                    NGUITools.SetActive(ctrl.button1, false);
                    NGUITools.SetActive(ctrl.button2, false);
                    NGUITools.SetActive(ctrl.buttonCrystal, false);
                    NGUITools.SetActive(ctrl.buttonGreen, true);
                    NGUITools.SetActive(ctrl.buttonRed, true);
                    break;
            }
            // Called only after the right buttons are active, so the labels and handlers are set
            // on visible objects.
            ctrl.update();
            yield break;
        }

        public override void hide()
        {
            base.hide();
        }

        /// <summary>
        /// Sets the text and avatar image for every layout. Only the texts and handlers that belong
        /// to the current type are then written, so fields from an earlier layout stay unused.
        /// </summary>
        public override void update()
        {
            this.windowLabel.text = this.windowText;
            ControlCollection.setControlImage(this.gerold, this.avatarImgName);
            switch (this.type)
            {
                case 1:
                    this.buttonLabel.text = this.buttonText1;
                    ControlCollection.setOnClick(this.button, this.click1);
                    // With a single button, the window background gets no click handler, so the
                    // dialog can only be left through that button.
                    ControlCollection.setOnClick(this.cntrl, null);
                    return;

                case 2:
                    this.button1Label.text = this.buttonText1;
                    this.button2Label.text = this.buttonText2;
                    ControlCollection.setOnClick(this.button1, this.click1);
                    ControlCollection.setOnClick(this.button2, this.click2);
                    // The two-choice layouts, 2 through 4, also close the dialog on a click on the
                    // window itself, through an ICloseClick bound to this control.
                    ControlCollection.setOnClick(this.cntrl, new ICloseClick(this, true));
                    return;

                case 3:
                    this.button1Label.text = this.buttonText1;
                    // In layout 3 the second text labels the crystal button and not Button2.
                    this.buttonCrystalLabel.text = this.buttonText2;
                    this.crystalLabel.text = this.crystalCount;
                    ControlCollection.setOnClick(this.button1, this.click1);
                    ControlCollection.setOnClick(this.buttonCrystal, this.click2);
                    ControlCollection.setOnClick(this.cntrl, new ICloseClick(this, true));
                    return;

                case 4:
                    this.buttonGreenLabel.text = this.buttonText1;
                    this.buttonRedLabel.text = this.buttonText2;
                    ControlCollection.setOnClick(this.buttonGreen, this.click1);
                    ControlCollection.setOnClick(this.buttonRed, this.click2);
                    ControlCollection.setOnClick(this.cntrl, new ICloseClick(this, true));
                    return;
            }
        }
    }
}
