/*
 * Sends the room bonus activation request for the current city, then shows a wait spinner on the
 * given button.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IActivateRoomBonusClick : IClick
    {
        private GameObject buttonGO;

        public IActivateRoomBonusClick(GameObject buttonGO)
        {
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            Action_WRAPPER_ROOM_BONUS_ACTIVATE.create(GameState.currentCity.id);
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }
}
