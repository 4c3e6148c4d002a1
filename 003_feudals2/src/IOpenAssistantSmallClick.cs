/*
 * Stores a message, button labels and click handlers, and on click shows them in the
 * "AssistantSmallWindow" control. Each constructor fixes a type code that onClick maps to a
 * layout: 5 gives no button, 1 one button, 2 two buttons and 4 green and red buttons.
 */
namespace feudals2 {
	class IOpenAssistantSmallClick : IClick {
		private int type;
		private string text;
		private string buttonText1;
		private string buttonText2;
		private IClick click1;
		private IClick click2;
		private int crystalCount;
		
		public IOpenAssistantSmallClick(string text) {
			this.type = 5;
			this.text = text;
		}

		public IOpenAssistantSmallClick(string text, string buttonText, IClick click) {
			this.type = 1;
			// Only the one-button form passes the text through CommonHelper.translitString; the
			// others keep it as given.
			this.text = CommonHelper.translitString(text);
			buttonText1 = buttonText;
			click1 = click;
		}
		
		public IOpenAssistantSmallClick(string text, string buttonText1, string buttonText2, IClick click1, IClick click2) {
			this.type = 2;
			this.text = text;
			this.buttonText1 = buttonText1;
			this.buttonText2 = buttonText2;
			this.click1 = click1;
			this.click2 = click2;
		}
		
		/// <summary>
		/// With greenRed false, this gives the same type 2 as the five-argument constructor, so
		/// both show plain two-button layouts.
		/// </summary>
		public IOpenAssistantSmallClick(string text, string buttonText1, string buttonText2, IClick click1, IClick click2, bool greenRed) {
			if (greenRed) {
				this.type = 4;
			} else {
				this.type = 2;
			}
			this.text = text;
			this.buttonText1 = buttonText1;
			this.buttonText2 = buttonText2;
			this.click1 = click1;
			this.click2 = click2;
		}
		
		public void onClick() {
			AssistantSmallControl cntrl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			switch (type) {
				case 5:
					cntrl.showNoneButton(text);
					break;
				case 1:
					cntrl.showOneButton(text, buttonText1, click1);
					break;
				case 2:
					cntrl.showTwoButton(text, buttonText1, buttonText2, click1, click2);
					break;
				case 4:
					cntrl.showGreenRedButton(text, buttonText1, buttonText2, click1, click2);
					break;
			}
		}
	}
}
