/*
 * Shows a dialog for entering a message, where OK sends it through IAddClanNewClick and Cancel
 * closes the dialog. Each show resets the prompt text, its color and the input.
 */
namespace feudals2
{
    class AddClanNewControl : Control
    {

        private UnityEngine.GameObject okButton;
        private UnityEngine.GameObject cancelButton;
        private UILabel messageLabel;
        
        private UIInput messageInput;


        public AddClanNewControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("AddClanNew");
            okButton = getChildByName("Ok");
            cancelButton = getChildByName("Cancel");
						
            messageLabel = getChildByName("MesLabel").GetComponent<UILabel>();
            
            messageInput = getChildByName("Memo").GetComponent<UIInput>();
            messageInput.onChange.Add(new EventDelegate(delegate { messageLabel.text = messageInput.value; })); // the scene's part: the memo writes into its label
        }

        public override void show()
        {
            base.show();
            update();
        }

        public override void update()
        {
            base.update();
            messageLabel.text = TextConstants.ENTER_MESSAGE_TEXT();
            messageLabel.color = CommonHelper.convertColor(74, 42, 3);
            messageInput.value = string.Empty;
            
            // The click gets the label, not the input; the onChange delegate set in the
            // constructor keeps the label holding the typed text.
            ControlCollection.setOnClick(okButton, new IAddClanNewClick(messageLabel));

            ControlCollection.setOnClick(cancelButton, new ICloseClick(this, false));
        }
    }
}
