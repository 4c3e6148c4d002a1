/*
 * Shows the player's own trade lots in pages, as the my-lots tab of the market. show hides the
 * other market windows, fills the shared header and sends the request through getTradeUserLots.
 * update later rebuilds the cards from GameState.tradeUserLots and the footer from
 * GameState.userLotCount. currentPage is the state between these steps: setPage changes it and
 * sends a new request.
 */
namespace feudals2
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    internal class MarketMyLotsControl : AnimatedControlWithHeader
    {
        /// <summary>
        /// Show-type values for this window. Unlike MarketControl, the footer clicks here are built
        /// without a mode number.
        /// </summary>
        public const int FIRST_SHOW = 1;
        public const int CHANGE_PAGE = 2;
        private GameObject cardPrefab;
        private UnityEngine.GameObject lastButton;
        private UnityEngine.GameObject firstButton;
        private UnityEngine.GameObject nextButton;
        private UnityEngine.GameObject prevButton;
        private UILabel pageNum;
        private UnityEngine.GameObject footer;
        private int currentPage = 1;
        /// <summary>
        /// Read once when the control is created. It must be non-zero, because setFooter divides by
        /// it.
        /// </summary>
        private int lotsOnPage = GameState.cardOnPageFromResolution;
        private List<GameObject> tradeCards = new List<GameObject>();

        public MarketMyLotsControl()
        {
            base.cntrl = ControlCollection.getInstance().getNamedGO("MarketMyLots");
            base.header = ControlCollection.getInstance().getNamedGO("Header4");
            this.cardPrefab = ControlCollection.getInstance().getNamedGO("MarketMyResourceCard");
            this.lastButton = getChildByName("ToLast");
            this.firstButton = getChildByName("ToFirst");
            this.nextButton = getChildByName("Next");
            this.prevButton = getChildByName("Prev");
            this.pageNum = getChildByName("PageNum").GetComponent<UILabel>();
            this.footer = ControlCollection.getControlChildByName(base.cntrl, "Footer");
            // Moves the footer to the bottom of the screen, using the window's own local y.
            CommonHelper.moveBottomScreen(this.footer, base.cntrl.transform.localPosition.y);
        }

        /// <summary>
        /// Closes the building info, buy and send windows before showing this one, then sets the
        /// header and requests the lots. The cards themselves are built by update.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, int showType)
        {
            AnimatedControlWithHeader header = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingInfo");
            header.hide(2);
            AnimatedControlWithHeader header2 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("Market");
            header2.hide(2);
            AnimatedControlWithHeader header3 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("MarketSend");
            header3.hide(2);
            base.show(myClick, parentClick, showType);
            ControlHelper.selectBackCloseButton(base.header, this);
            this.setHeader();
            this.getTradeUserLots();
        }

        /// <summary>
        /// Destroys the previous cards before building new ones, so repeated updates don't leave
        /// duplicates. Cards are spaced 63.2 units apart from y 505 down; for example, the second
        /// card (num 1) is placed at 441.8.
        /// </summary>
        public override void update()
        {
            base.update();
            foreach (GameObject obj2 in this.tradeCards)
            {
                UnityEngine.Object.Destroy(obj2);
            }
            this.tradeCards.Clear();
            for (int num = 0; num < GameState.tradeUserLots.Count; num++)
            {
                TradeLot lot = GameState.tradeUserLots[num];
                GameObject card = this.createCard(lot);
                this.tradeCards.Add(card);
                NGUITools.AddChildWithoutInstantiating(base.cntrl, card);
                card.transform.localPosition = new Vector3(0f, 505f - (num * 63.2f), 0f);
            }
            this.setFooter();
            CommonHelper.hideWaitSpinnerWindow();
        }

        /// <summary>
        /// Builds a card for an own lot. Unlike the buy list, it shows the creation time instead of
        /// the seller. The creation time is converted with convertToLocalTime and divided by 1000
        /// before it is turned into a date string. The price per unit is rounded to one decimal,
        /// and every card opens the my-lot info window.
        /// </summary>
        private GameObject createCard(TradeLot tradeLot)
        {
            GameObject prefab = UnityEngine.Object.Instantiate(this.cardPrefab) as GameObject;
            GameObject controlChildByName = ControlCollection.getControlChildByName(prefab, "ResIcon");
            UILabel component = ControlCollection.getControlChildByName(prefab, "ResCount").GetComponent<UILabel>();
            UILabel label2 = ControlCollection.getControlChildByName(prefab, "Time").GetComponent<UILabel>();
            UILabel label3 = ControlCollection.getControlChildByName(prefab, "PriceForOne").GetComponent<UILabel>();
            UILabel label4 = ControlCollection.getControlChildByName(prefab, "Sum").GetComponent<UILabel>();
            ControlCollection.setControlImage(controlChildByName, CommonConstants.items[tradeLot.offerItemId].Smallpic());
            component.text = tradeLot.ResCount.ToString();
            long num = ServerTimer.convertToLocalTime(tradeLot.made) / 0x3e8L;
            label2.text = CommonHelper.ConvertToDateTimeString(CommonHelper.ConvertFromUnixTimestamp(num));
            label3.text = Math.Round((double) (((float) tradeLot.requireSilver) / ((float) tradeLot.ResCount)), 1).ToString();
            label4.text = tradeLot.requireSilver.ToString();
            prefab.name = tradeLot.id.ToString();
            NGUITools.SetActive(prefab, true);
            ControlCollection.setOnClick(prefab, new IOpenMarketMyLotInfoClick(this.myClick, tradeLot));
            return prefab;
        }

        /// <summary>
        /// Reuses "Header4". The BUY tab opens the market through the one-argument
        /// IOpenMarketClick, and MY_LOTS has a null click because it is this window.
        /// </summary>
        private void setHeader()
        {
            ObjectPosition building = CommonHelper.getBuildingInCityByType(11);
            string[] titles = new string[] { TextConstants.INFO(), TextConstants.BUY(), TextConstants.SELL(), TextConstants.MY_LOTS() };
            IClick[] clicks = new IClick[] { new IOpenBuildingInfoClick(this.parentClick, building, 11), new IOpenMarketClick(11), new IOpenMarketSellClick(this.parentClick, 11), null };
            ControlHelper.setHeader(base.header, TextConstants.MARKETPLACE(), titles, clicks);
            ControlHelper.selectHeader(base.header, 4);
        }

        /// <summary>
        /// Page count is the ceiling of userLotCount / lotsOnPage, with at least 1. For example, 7
        /// lots at 5 per page gives 2 pages, and 0 lots gives 1 page.
        /// </summary>
        private void setFooter()
        {
            int num = GameState.userLotCount / this.lotsOnPage;
            if ((GameState.userLotCount % this.lotsOnPage != 0) || (GameState.userLotCount == 0))
            {
                num++;
            }
            this.pageNum.text = this.currentPage + " / " + num;
            IClick onClick = null;
            IClick click2 = null;
            IClick click3 = null;
            IClick click4 = null;
            // One page leaves all buttons without a click. The first page gets Next and Last, the
            // last page Prev and First, and middle pages get all four.
            if (num != 1)
            {
                if (this.currentPage == 1)
                {
                    click3 = new IOpenMarketMyLotsClick(this.parentClick, this.currentPage + 1, 12);
                    click2 = new IOpenMarketMyLotsClick(this.parentClick, num, 12);
                }
                else if (this.currentPage == num)
                {
                    click4 = new IOpenMarketMyLotsClick(this.parentClick, this.currentPage - 1, 12);
                    onClick = new IOpenMarketMyLotsClick(this.parentClick, 1, 12);
                }
                else
                {
                    click3 = new IOpenMarketMyLotsClick(this.parentClick, this.currentPage + 1, 12);
                    click4 = new IOpenMarketMyLotsClick(this.parentClick, this.currentPage - 1, 12);
                    onClick = new IOpenMarketMyLotsClick(this.parentClick, 1, 12);
                    click2 = new IOpenMarketMyLotsClick(this.parentClick, num, 12);
                }
            }
            ControlCollection.setOnClick(this.lastButton, click2);
            ControlCollection.setOnClick(this.firstButton, onClick);
            ControlCollection.setOnClick(this.nextButton, click3);
            ControlCollection.setOnClick(this.prevButton, click4);
        }

        /// <summary>
        /// Stores the one-based page and requests it.
        /// </summary>
        public void setPage(int pageNum)
        {
            this.currentPage = pageNum;
            this.getTradeUserLots();
        }

        /// <summary>
        /// The server receives a zero-based page index, so page 1 is sent as 0.
        /// </summary>
        public void getTradeUserLots()
        {
            PostHelper.getTradeUserLots(this.lotsOnPage, this.currentPage - 1);
        }
    }
}
