/*
 * Cancels placement of the building being moved, if there is one, and always returns the interface
 * to its normal state.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICancelBuildingClick : IClick
    {
        public ICancelBuildingClick() {}

        public void onClick()
        {
            if (GameState.flagObjectMoving != null) {
                CommonHelper.buildCancel(GameState.flagObjectMoving);
            }
            ControlHelper.showNormalState();
        }

    }
}
