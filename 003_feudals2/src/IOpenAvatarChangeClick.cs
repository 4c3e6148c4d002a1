/*
 * Hides all controls, then shows the avatar change screen with some input text and a selected
 * index.
 */
namespace feudals2 {
	public class IOpenAvatarChangeClick : IClick {
		
		private ClanCreateControl cntrl;
		private string input = string.Empty;
		private int selected;
		
		public IOpenAvatarChangeClick(ClanCreateControl cntrl) {
			this.cntrl = cntrl;
		}
		
		public IOpenAvatarChangeClick(string input, int selected) {
			this.input = input;
			this.selected = selected;
		}
		
		public void onClick() {
			ControlHelper.hideAllControls();
            AvatarChangeControl control = (AvatarChangeControl)ControlCollection.getInstance().getNamedControl("AvatarChange");
			string inputText;
			// The clan creation control's input is read only when no input string was given. If
			// neither was given, empty text is shown, and the first constructor leaves selected at
			// 0.
			if (input == string.Empty && cntrl != null) {
				inputText = cntrl.getInput();
			} else {
				inputText = input;
			}
			control.show(inputText, selected);
		}
	}
}
