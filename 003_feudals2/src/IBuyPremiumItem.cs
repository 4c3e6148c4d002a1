/*
 * Buys a premium item for a city with the user's currency. First it checks that both ids are
 * positive, then that the user can afford the item. When the user cannot, a two-button assistant
 * window offers the bank or a close.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IBuyPremiumItem : IClick
    {
        private int premId;
        private int cityId;
        private GameObject buttonGO;

        public IBuyPremiumItem(int premId, int cityId, GameObject buttonGO)
        {
            this.premId = premId;
            this.cityId = cityId;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            // A zero or negative premium id or city id ends the click before the item dictionary
            // is read.
            if (premId <= 0 || cityId <= 0)
                return;

            PremiumItem pItem = GameState.dicPremiumItems[premId];
            // A null item skips the money check and goes straight to the purchase request.
            if (pItem != null && !GameState.currentUser.moneyEnough(pItem.cost)) { //проверим денег хватает или нет?
                AssistantSmallControl tmp = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                tmp.showTwoButton(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(),
                                  new IOpenBankClick(null), new ICloseClick((Control)tmp, false));
                return;
            }
            // false marks this as a normal purchase, not one paid with respect.
            Action_WRAPPER_USER_BUY_PREMIUM_ITEM.create(premId, cityId, false);
            CommonHelper.showWaitSpinner(buttonGO);
        }

    }
}
