/*
 * Wraps the "Blur" object; hide() also deactivates that object after the base hide.
 */
using UnityEngine;

namespace feudals2 {
    public class BlurControl : Control {
		public BlurControl () {
			cntrl = ControlCollection.getInstance().getNamedGO("Blur");
        }

        public override void hide() {
            base.hide();
            NGUITools.SetActive(cntrl, false);
        }
	}
}
