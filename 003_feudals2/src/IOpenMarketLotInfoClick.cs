/*
 * Click handler that shows its stored trade lot in the control registered as "MarketLotInfo",
 * handing over itself and the parent click.
 */
namespace feudals2
{
	internal class IOpenMarketLotInfoClick : IClick
    {
        TradeLot tradeLot;
        IClick parentClick;

        public IOpenMarketLotInfoClick(IClick parentClick, TradeLot tradeLot)
        {
            this.parentClick = parentClick;
            this.tradeLot = tradeLot;
        }

        public void onClick()
        {
            // The cast throws if a different control type is registered under this name.
            MarketLotInfoControl control = (MarketLotInfoControl)ControlCollection.getInstance().getNamedControl("MarketLotInfo");
            control.show(this, parentClick, tradeLot);
        }
    }
}
