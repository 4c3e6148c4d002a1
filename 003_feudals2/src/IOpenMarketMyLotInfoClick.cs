/*
 * Click handler that shows its stored trade lot in the control registered as "MarketLotInfoMy",
 * handing over itself and the parent click.
 */
namespace feudals2
{
	internal class IOpenMarketMyLotInfoClick : IClick
    {
        TradeLot tradeLot;
        IClick parentClick;

        public IOpenMarketMyLotInfoClick(IClick parentClick, TradeLot tradeLot)
        {
            this.parentClick = parentClick;
            this.tradeLot = tradeLot;
        }

        public void onClick()
        {
            // The string key must match the control's registration, or the cast or the show call
            // fails.
            MarketMyLotInfoControl control = (MarketMyLotInfoControl)ControlCollection.getInstance().getNamedControl("MarketLotInfoMy");
            control.show(this, parentClick, tradeLot);
        }
    }
}
