/*
 * Shows a dialog for typing an error report. Each time it opens, update resets the prompt text,
 * empties the input and rewires the buttons: Ok closes the dialog and runs the error report click,
 * and Cancel only closes it.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
	class SendErrorControl : AnimatedControl
	{
		private GameObject okButton;
		private GameObject cancelButton;
		private UILabel messageLabel;
		private UIInput messageInput;

		public SendErrorControl()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("SendError");
			this.okButton = this.getChildByName("Ok");
			this.cancelButton = this.getChildByName("Cancel");
			this.messageLabel = this.getChildByName("MesLabel").GetComponent<UILabel>();
			this.messageInput = this.getChildByName("Memo").GetComponent<UIInput>();
		}

		public override void show ()
		{
			base.show ();
			// Runs update after base.show so every opening starts with an empty input.
			update();
		}

		public override void update ()
		{
			base.update();
			this.messageLabel.text = TextConstants.ENTER_MESSAGE_TEXT();
			this.messageInput.value = string.Empty;
			ControlCollection.setOnClick(this.okButton, new ICloseClick(this, new ISendErrorReportClick(this.messageLabel)));
			ControlCollection.setOnClick(this.cancelButton, new ICloseClick(this));
		}
      }
}
