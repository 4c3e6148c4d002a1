/*
 * Shows a small prompt whose text and Ok action depend on a type code passed to show. Only type 1
 * is handled: it sets the prompt to ask for a title and makes Ok rename using premId and the
 * label.
 */
using UnityEngine;

namespace feudals2
{
    class SendMessageControl : feudals2.Control
    {
        public SendMessageControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("SendMessage");
            cancelBtn = ControlCollection.getControlChildByName(cntrl, "Cancel");
            okBtn = ControlCollection.getControlChildByName(cntrl, "Ok");
            label = ControlCollection.getControlChildByName(cntrl, "MesLabel").GetComponent<UILabel>();
        }
        GameObject cancelBtn;
        private GameObject okBtn;
        private UILabel label;
        private int type;
        private int premId;
        public void show(int type, int premId)
        {
            // Type and id are stored before base.show and update so that update sees them; other
            // types leave the label and Ok handler as they were.
            this.type = type;
            this.premId = premId;
            base.show();
            update();
        }
        public override void hide()
        {
            base.hide();
        }
        public override void update()
        {
            ControlCollection.setOnClick(cancelBtn, new ICloseClick(this, false));
            switch (type) {
                case 1:
                    label.text = TextConstants.ENTER_TITLE();
                    ControlCollection.setOnClick(okBtn, new IRenameCityClick(premId, label));
                    break;
                default:
                    break;
            }
        }
    }

}
