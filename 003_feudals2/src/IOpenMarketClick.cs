/*
 * Click handler for the market. It first checks that the current city has a building of type 11,
 * and if not, shows an assistant message instead. Otherwise it shows the "Market" control, or
 * calls setPage or showResource on it.
 */
namespace feudals2
{
	internal class IOpenMarketClick : IClick
    {
        private int param = -1;
        private int showType;
        /// <summary>
        /// The one-argument constructor keeps category 1 and param -1, which shows the market with
        /// a null parent click.
        /// </summary>
        private int showCategory = 1;
        IClick parentClick;

        public IOpenMarketClick(int showType)
        {
            this.showType = showType;
        }

        public IOpenMarketClick(IClick parentClick, int type, int param, int showType)
        {
            this.param = param;
            this.showCategory = type;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick() 
        {
            // Null means the city has no building of type 11. The message's close click targets
            // the assistant control with false.
            ObjectPosition building = CommonHelper.getBuildingInCityByType(11);
            if (building == null)
            {
                AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                new IOpenAssistantSmallClick(TextConstants.MARKET_IS_MISSING(),
                    TextConstants.OK(), new ICloseClick(control, false)).onClick();
                return;
            }

            MarketControl control2 = (MarketControl)ControlCollection.getInstance().getNamedControl("Market");

            // Category 1 shows the market, 3 passes param as a page, and 2 passes param as a
            // resource; any other category does nothing.
            switch (showCategory)
            {
                case 1:
                    control2.show(this, parentClick, showType);
                    break;
                case 3:
                    control2.setPage(param);
                    break;
                case 2:
                    control2.showResource(param);
                    break;
            }
        }
    }
}
