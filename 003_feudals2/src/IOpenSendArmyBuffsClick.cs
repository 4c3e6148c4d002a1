/*
 * Opens the buff-choosing step of the army-sending flow. It records itself in
 * GameState.sendArmyTab3Click, then shows the SendArmyChooseBuffs control with the stored parent
 * click, category and show type.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenSendArmyBuffsClick : IClick
    {
        private int category = -1;
        private int showType = -1;
        private IClick parentClick;

        public IOpenSendArmyBuffsClick(IClick parentClick, int category, int showType)
        {
            this.parentClick = parentClick;

            this.category = category;
            this.showType = showType;
        }

        public void onClick()
        {
            GameState.sendArmyTab3Click = this;
            var cntrl = (SendArmyBuffsControl)ControlCollection.getInstance().getNamedControl("SendArmyChooseBuffs");
            cntrl.show(this, parentClick, category, showType);
        }
    }
}
