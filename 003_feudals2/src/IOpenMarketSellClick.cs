/*
 * Click handler that shows the control registered as "MarketSend", passing itself, the parent
 * click and the display type. It calls no PostHelper method beforehand.
 */
namespace feudals2
{
	internal class IOpenMarketSellClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenMarketSellClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick() 
        {
            MarketSellControl control = (MarketSellControl)ControlCollection.getInstance().getNamedControl("MarketSend");
            control.show(this, parentClick, showType);
        }
    }
}
