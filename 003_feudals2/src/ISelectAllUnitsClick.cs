/*
 * Tells the given unit-selection control to select all units; the control reference is captured at
 * construction.
 */
using UnityEngine;

namespace feudals2
{
    public class ISelectAllUnitsClick : IClick
    {
        private SendArmyUnitsControl cntrl;

        public ISelectAllUnitsClick(SendArmyUnitsControl cntrl)
        {
            this.cntrl = cntrl;
        }

        public void onClick()
        {
            cntrl.selectAllUnits();
        }
    }
}
