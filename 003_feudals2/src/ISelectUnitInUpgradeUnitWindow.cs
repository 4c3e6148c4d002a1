/*
 * Shows a troop's details in the UnitUpgrade control together with the frame object marking the
 * selection, both captured at construction.
 */
using UnityEngine;

namespace feudals2
{
    public class ISelectUnitInUpgradeUnitWindow : IClick
    {
        private TroopInfo troop;
        private GameObject selectFrame;

        public ISelectUnitInUpgradeUnitWindow(TroopInfo troop, GameObject selectFrame)
        {
            this.troop = troop;
            this.selectFrame = selectFrame;
        }

        public void onClick()
        {
            var cntrl = (UnitUpgradeControl) ControlCollection.getInstance().getNamedControl("UnitUpgrade");
            cntrl.setInfoAboutTroop(troop, selectFrame);
        }
    }
}
