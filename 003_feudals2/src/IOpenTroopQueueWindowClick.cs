/*
 * Opens the UnitBuyQueue control with a show type fixed at construction, passing itself and the
 * parent click so the control knows what opened it.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenTroopQueueWindowClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenTroopQueueWindowClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            var cntrl = (UnitBuyQueueControl) ControlCollection.getInstance().getNamedControl("UnitBuyQueue");
            cntrl.show(this, parentClick, showType);
        }
    }
}
