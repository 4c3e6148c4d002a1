/*
 * Shows the final army-sending step, the SendArmyAttack control. It passes itself and the click
 * that led here as the control's navigation context.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenSendArmyFinalClick : IClick
    {
        private IClick parentClick;

        public IOpenSendArmyFinalClick(IClick parentClick)
        {
            this.parentClick = parentClick;
        }

        public void onClick()
        {
            SendArmyFinalControl cntrl = (SendArmyFinalControl)ControlCollection.getInstance().getNamedControl("SendArmyAttack");
            cntrl.show(this, parentClick);
        }
    }

}
