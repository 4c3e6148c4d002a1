/*
 * Opens the UnitBuy troop shop after hiding all other controls, forwarding category, header number
 * and show type together with itself and the parent click.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenTroopBuyWindowClick : IClick
    {
        private int category;
        private int headerNum;
        private IClick parentClick;
        /// <summary>
        /// The default 10 never survives, since the only constructor assigns showType.
        /// </summary>
        private int showType = 10;

        public IOpenTroopBuyWindowClick(IClick parentClick, int category, int headerNum, int showType)
        {
            this.category = category;
            this.headerNum = headerNum;
            this.parentClick = parentClick;

            this.showType = showType;
        }

        public void onClick()
        {
            ControlHelper.hideAllControls();

            var cntrl = (TroopShopControl)ControlCollection.getInstance().getNamedControl("UnitBuy");
            cntrl.show(this, parentClick, category, headerNum, showType);
        }
    }
}
