/*
 * Sends a cancel request for the army whose id was given to the constructor.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class ICancelArmyClick : IClick
    {
        private int armyId;

        public ICancelArmyClick(int armyId)
        {
            this.armyId = armyId;
        }

        public void onClick()
        {
            Action_WRAPPER_ARMY_CANCEL.create(this.armyId);
        }

    }
}
