/*
 * Clan-creation dialog with a name field and Next and Cancel buttons. The Next button looks
 * inactive while the field is empty and blue once it has text. show wires the click handlers and
 * the input-change handler, and getInput gives the typed name to those handlers.
 */
using UnityEngine;

namespace feudals2 {
	public class ClanCreateControl : Control {
		private GameObject buttonNext;
		private GameObject buttonCancel;

		private UIInput		input;
		private UIInputLabel	inputLabel;

		public ClanCreateControl() : base() {
			cntrl        = ControlCollection.getInstance().getNamedGO("ClanCreate");
			buttonNext   = getChildByName("Next");
			buttonCancel = getChildByName("Cancel");
			input		 = getChildByName("Input").GetComponent<UIInput>();
			inputLabel   = getChildByName("InputLabel").GetComponent<UIInputLabel>();
			input.onChange.Add(new EventDelegate(inputLabel.onUpdateInput)); // the scene's part: the field tells its label
		}

		public override void show() {
			base.show();
			// Handlers are attached on every show rather than once in the constructor.
			ControlCollection.setOnClick(buttonNext,   new IOpenAvatarChangeClick(this));
			ControlCollection.setOnClick(buttonCancel, new ICloseClick(this));
			inputLabel.setOnChangeInput(new IChangeClanCreateInput(this));
		}

		public override void hide() {
			base.hide();
		}

		public override void update () {
		}

		public string getInput() {
			// Returns the raw field text without trimming.
			return input.value;
		}

		public void inputOnChange() {
			// An empty field sets all four button states to the inactive image. Any text, even
			// spaces, selects the blue set with its own pressed image.
			if (input.value == string.Empty) {
				ControlCollection.setControlImage(buttonNext, "button_small_inactive");
				ControlCollection.setButtonImages(buttonNext, "button_small_inactive", "button_small_inactive", "button_small_inactive", "button_small_inactive");
			} else {
				ControlCollection.setControlImage(buttonNext, "button_blue_small");
				ControlCollection.setButtonImages(buttonNext, "button_blue_small", "button_blue_small", "button_blue_small_pressed", "button_blue_small");
			}
		}
	}
}
