/*
 * Click handler for the player's own market lots. The two-argument constructor opens the
 * "MarketMyLots" control; the three-argument one only changes its page.
 */
namespace feudals2
{
	internal class IOpenMarketMyLotsClick : IClick
    {
        /// <summary>
        /// 1 means open and 2 means go to pageNum; pageNum stays 0 in the open case.
        /// </summary>
        private int category = 1;
        private int pageNum = 0;
        private int showType;
        IClick parentClick;
        public IOpenMarketMyLotsClick(IClick parentClick, int showType)
        {
            category = 1;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenMarketMyLotsClick(IClick parentClick, int pageNum, int showType)
        {
            this.parentClick = parentClick;
            this.pageNum = pageNum;
            category = 2;
            this.showType = showType;
        }

        public void onClick()
        {
            MarketMyLotsControl control = (MarketMyLotsControl)ControlCollection.getInstance().getNamedControl("MarketMyLots");

            // Case 2 calls only setPage, so it neither calls show nor passes the parent click.
            switch (category)
            {
                case 1:
                    control.show(this, parentClick, showType);
                    break;
                case 2:
                    control.setPage(pageNum);
                    break;
            }
        }
    }
}
