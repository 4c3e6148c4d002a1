/*
 * Shows the given carriage in the ArmyMovementDetail control; the carriage reference is captured
 * at construction.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenTradeMovementDetailWindowClick : IClick
    {
        private Carriage carr;

        public IOpenTradeMovementDetailWindowClick(Carriage carr)
        {
            this.carr = carr;
        }

        public void onClick()
        {
            var cntrl = (ArmyMovementDetailControl) ControlCollection.getInstance().getNamedControl("ArmyMovementDetail");
            cntrl.show(carr);
        }
    }
}
