/*
 * Click handler for the small explanation window. Each constructor fixes a type code plus the
 * texts and clicks that type needs. onClick hides all controls, then calls the matching show
 * method on the "ExplicationSmallWindow" control: 5 for text only, 1 for one button, 2 for two
 * buttons, and 4 for a green and red pair.
 */
namespace feudals2
{
	internal class IOpenExplicationSmallClick : IClick
    {
        private int type;
        private string text;
        private string buttonText1;
        private string buttonText2;
        private IClick click1;
        private IClick click2;
        private int crystalCount;

        public IOpenExplicationSmallClick(string text)
        {
            type = 5;
            this.text = text;
        }

        public IOpenExplicationSmallClick(string text, string buttonText, IClick click)
        {
            type = 1;
            this.text = text;
            buttonText1 = buttonText;
            click1 = click;
        }
        public IOpenExplicationSmallClick(string text, string buttonText1, string buttonText2, IClick click1, IClick click2)
        {
            type = 2;
            this.text = text;
            this.buttonText1 = buttonText1;
            this.buttonText2 = buttonText2;
            this.click1 = click1;
            this.click2 = click2;
        }
        public IOpenExplicationSmallClick(string text, string buttonText1, string buttonText2, IClick click1, IClick click2, bool greenRed)
        {
            // greenRed false gives the same type 2 as the five-argument constructor, so the plain
            // two-button window is shown.
            if (greenRed)
                type = 4;
            else
                type = 2;
            this.text = text;
            this.buttonText1 = buttonText1;
            this.buttonText2 = buttonText2;
            this.click1 = click1;
            this.click2 = click2;
        }

        public void onClick()
        {
            ControlHelper.hideAllControls();
            ExplicationSmallControl control = (ExplicationSmallControl)ControlCollection.getInstance().getNamedControl("ExplicationSmallWindow");
            // Each constructor picks one of the four handled values. A type without a case would
            // leave nothing shown after all controls were hidden.
            switch (type)
            {
                // Text only, so the button texts and clicks stay null.
                case 5:
                    control.showNoneButton(text);
                    break;
                case 1:
                    control.showOneButton(text, buttonText1, click1);
                    break;
                case 2:
                    control.showTwoButton(text, buttonText1, buttonText2, click1, click2);
                    break;
                case 4:
                    control.showGreenRedButton(text, buttonText1, buttonText2, click1, click2);
                    break;
            }
        }
    }
}
