/*
 * Cancels a trade lot for the given city, showing the full-window wait spinner before the cancel
 * action is queued.
 */
namespace feudals2
{

    class ITradeCancelLotClick : IClick
    {
        int lotId;
        int cityId;

        public ITradeCancelLotClick(int lotId, int cityId)
        {
            this.lotId = lotId;
            this.cityId = cityId;
        }

        public void onClick() 
        {
            CommonHelper.showWaitSpinnerWindow();
            Action_WRAPPER_TRADE_CANCEL_LOT.create(lotId, cityId);
        }
    }

}
