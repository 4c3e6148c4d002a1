/*
 * Creates a trade lot: CommonHelper.makeLot packs the offered item, count and cost into a JSON
 * object, which is queued with the current city id and a 0 argument, then the button shows a wait
 * spinner.
 */
using UnityEngine;


namespace feudals2
{

    class ITradeMakeLotClick : IClick
    {
        private int offerItem;
        private int offerCount;
        private float cost;
        private GameObject buttonGO;

        public ITradeMakeLotClick(int offerItem, int offerCount, float cost, GameObject buttonGO)
        {
            this.offerItem = offerItem;
            this.offerCount = offerCount;
            this.cost = cost;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            JSONObject item = CommonHelper.makeLot(offerItem, offerCount, cost);
            Action_WRAPPER_TRADE_MAKE_LOT.create(GameState.currentCity.id, 0, item);
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }

}
