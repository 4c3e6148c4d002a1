/*
 * Buys a premium item for a city by paying with respect. It sends the purchase request with the
 * respect flag set, then shows a wait spinner on the button.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IBuyPremiumItemForRespect : IClick
    {

        private int premId;
        private int cityId;
        private GameObject buttonGO;

        public IBuyPremiumItemForRespect(int premId, int cityId, GameObject buttonGO)
        {
            this.premId = premId;
            this.cityId = cityId;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            // A zero or negative premium id or city id stops the click before any lookup or
            // request.
            if (premId <= 0 || cityId <= 0)
                return;

            PremiumItem pItem = GameState.dicPremiumItems[premId];
            if (pItem != null)
            {
            }
            // true selects payment with respect. Unlike IBuyPremiumItem, no money check is made
            // before sending.
            Action_WRAPPER_USER_BUY_PREMIUM_ITEM.create(premId, cityId, true);
            CommonHelper.showWaitSpinner(buttonGO);
        }

    }
}
