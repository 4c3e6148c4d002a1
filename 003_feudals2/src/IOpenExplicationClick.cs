/*
 * Click handler that shows a one-button message in the "ExplicationBigWindow" control. The text,
 * the button label and the button's click are stored at construction.
 */
namespace feudals2
{
	internal class IOpenExplicationClick : IClick
    {
        private int type;
        private string text;
        private string buttonText1;
        private IClick click1;

        public IOpenExplicationClick(string text, string buttonText, IClick click)
        {
            type = 1;
            this.text = text;
            buttonText1 = buttonText;
            click1 = click;
        }

        public void onClick()
        {
            ExplicationBigControl control = (ExplicationBigControl)ControlCollection.getInstance().getNamedControl("ExplicationBigWindow");
            // The only constructor sets type to 1, so this switch always takes the one-button
            // case.
            switch (type)
            {
                case 1:
                    control.showOneButton(text, buttonText1, click1);
                    break;
            }
        }
    }
}
