/*
 * Shows the marketplace's buy tab: a page of other players' trade lots, filtered by four resource
 * toggles, with paging buttons in a footer. show hides the sibling market windows and sets up the
 * header, the toggles and the filter state, then calls getTradeLots to send the request. update
 * later rebuilds the card list from GameState.tradeLots and the footer from GameState.lotCount.
 * showCatrgory and currentPage are the state shared between these steps. showResource and setPage
 * change that state and then re-request, so each toggle or page change sends a new request.
 */
namespace feudals2
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    internal class MarketControl : AnimatedControlWithHeader
    {
        /// <summary>
        /// The show-type values, the second argument passed to show. CHANGE_RESOURCE (2) and
        /// CHANGE_PAGE (3) are the same numbers this class puts into the IOpenMarketClick objects
        /// for the tumblers and the paging buttons.
        /// </summary>
        public const int FIRST_SHOW = 1;
        public const int CHANGE_RESOURCE = 2;
        public const int CHANGE_PAGE = 3;
        private GameObject cardPrefab;
        private UnityEngine.GameObject lastButton;
        private UnityEngine.GameObject firstButton;
        private UnityEngine.GameObject nextButton;
        private UnityEngine.GameObject prevButton;
        private UnityEngine.GameObject footer;
        private UILabel pageNum;
        private UITumbler foodTumbler;
        private UITumbler stoneTumbler;
        private UITumbler ironTumbler;
        private UITumbler woodTumbler;
        /// <summary>
        /// Filter state keyed by item id, with true meaning the category is included in the
        /// request. Keys are written in decimal here and in hex elsewhere (2005 is 0x7d5), and the
        /// same four keys must stay in both places, because the indexer reads in setCategories and
        /// showResource throw on a missing key.
        /// </summary>
        private Dictionary<int, bool> showCatrgory;
        private List<GameObject> tradeCards;
        /// <summary>
        /// One-based page number. It is shown as is in the footer and sent as currentPage - 1.
        /// </summary>
        private int currentPage;
        /// <summary>
        /// Taken once from a resolution-based setting at construction. It must be non-zero, because
        /// setFooter divides by it.
        /// </summary>
        private int lotsOnPage;

        public MarketControl()
        {
            Dictionary<int, bool> dictionary1;
            // Starts with only the 2005 entry enabled, so the first request asks for "food" alone.
            dictionary1 = new Dictionary<int, bool> { { 2005, true }, { 2003, false }, { 2004, false }, { 2002, false } };
            this.showCatrgory = dictionary1;
            this.tradeCards = new List<GameObject>();
            this.currentPage = 1;
            this.lotsOnPage = GameState.cardOnPageFromResolution;
            base.cntrl = ControlCollection.getInstance().getNamedGO("Market");
            // The header object "Header4" is the same one MarketMyLotsControl uses. Whichever
            // control shows last rewrites its titles and clicks.
            base.header = ControlCollection.getInstance().getNamedGO("Header4");
            this.foodTumbler = getChildByName("Food").GetComponent<UITumbler>();
            this.stoneTumbler = getChildByName("Stone").GetComponent<UITumbler>();
            this.ironTumbler = getChildByName("Iron").GetComponent<UITumbler>();
            this.woodTumbler = getChildByName("Wood").GetComponent<UITumbler>();
            this.lastButton = getChildByName("ToLast");
            this.firstButton = getChildByName("ToFirst");
            this.nextButton = getChildByName("Next");
            this.prevButton = getChildByName("Prev");
            this.pageNum = getChildByName("PageNum").GetComponent<UILabel>();
            this.cardPrefab = ControlCollection.getInstance().getNamedGO("MarketResourceCard");
            this.footer = ControlCollection.getControlChildByName(base.cntrl, "Footer");
            // Moves the footer to the bottom of the screen, taking the window's own local y into
            // account.
            CommonHelper.moveBottomScreen(this.footer, base.cntrl.transform.localPosition.y);
        }

        /// <summary>
        /// Sets up this window and sends the lot request. It does not build any cards: those are
        /// made later by update from GameState.tradeLots.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, int showType)
        {
            // Closes the building info, my-lots and send windows before this one opens, so only
            // one market tab is visible. Each one uses the same hide(2) argument.
            ControlHelper.hideViewPort();
            AnimatedControlWithHeader control = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingInfo");
            control.hide(2);
            AnimatedControlWithHeader header2 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("MarketMyLots");
            header2.hide(2);
            AnimatedControlWithHeader header3 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("MarketSend");
            header3.hide(2);
            base.show(myClick, parentClick, showType);
            ControlHelper.selectBackCloseButton(base.header, this);
            // Each tumbler's click carries mode 2 (the CHANGE_RESOURCE value) and the item id that
            // matches its key in showCatrgory.
            ControlCollection.setOnClick(this.foodTumbler.gameObject, new IOpenMarketClick(parentClick, 2, 0x7d5, 12));
            ControlCollection.setOnClick(this.stoneTumbler.gameObject, new IOpenMarketClick(parentClick, 2, 0x7d3, 12));
            ControlCollection.setOnClick(this.ironTumbler.gameObject, new IOpenMarketClick(parentClick, 2, 0x7d4, 12));
            ControlCollection.setOnClick(this.woodTumbler.gameObject, new IOpenMarketClick(parentClick, 2, 0x7d2, 12));
            this.setHeader();
            this.setCategories();
            this.getTradeLots();
        }

        /// <summary>
        /// Rebuilds the visible lot list. It destroys the previous cards first, so repeated updates
        /// don't stack duplicates. It then creates one card per entry of GameState.tradeLots,
        /// spaced 63.2 units apart starting at y 505. For example, the third lot (num 2) is placed
        /// at 505 - 126.4 = 378.6. It finishes by refreshing the footer and hiding the wait
        /// spinner.
        /// </summary>
        public override void update()
        {
            base.update();
            foreach (GameObject obj2 in this.tradeCards)
            {
                UnityEngine.Object.Destroy(obj2);
            }
            this.tradeCards.Clear();
            for (int num = 0; num < GameState.tradeLots.Count; num++)
            {
                TradeLot lot = GameState.tradeLots[num];
                GameObject card = this.createCard(lot);
                this.tradeCards.Add(card);
                NGUITools.AddChildWithoutInstantiating(base.cntrl, card);
                card.transform.localPosition = new Vector3(0f, 505f - (((float) num) * 63.2f), 0f);
            }
            this.setFooter();
            CommonHelper.hideWaitSpinnerWindow();
        }

        /// <summary>
        /// Fills the shared header with the four tabs. BUY has a null click because it is this
        /// window. The building passed to the INFO tab is the one found in the city by type 11.
        /// </summary>
        private void setHeader()
        {
            ObjectPosition building = CommonHelper.getBuildingInCityByType(11);
            string[] titles = new string[] { TextConstants.INFO(), TextConstants.BUY(), TextConstants.SELL(), TextConstants.MY_LOTS() };
            IClick[] clicks = new IClick[] { new IOpenBuildingInfoClick(this.parentClick, building, 11), null, new IOpenMarketSellClick(this.parentClick, 11), new IOpenMarketMyLotsClick(this.parentClick, 11) };
            ControlHelper.setHeader(base.header, TextConstants.MARKETPLACE(), titles, clicks);
            ControlHelper.selectHeader(base.header, 2);
        }

        /// <summary>
        /// Makes each tumbler's shown state match showCatrgory, so toggles set earlier in the
        /// session are restored when the window reopens.
        /// </summary>
        private void setCategories()
        {
            this.foodTumbler.setCondition(this.showCatrgory[0x7d5]);
            this.stoneTumbler.setCondition(this.showCatrgory[0x7d3]);
            this.ironTumbler.setCondition(this.showCatrgory[0x7d4]);
            this.woodTumbler.setCondition(this.showCatrgory[0x7d2]);
        }

        /// <summary>
        /// Page count is the ceiling of lotCount / lotsOnPage, but never less than 1. For example,
        /// 25 lots at 10 per page gives 2 with a remainder of 5, so 3 pages; 0 lots gives 0 + 1 = 1
        /// page, shown as "1 / 1".
        /// </summary>
        private void setFooter()
        {
            int num = GameState.lotCount / this.lotsOnPage;
            if ((GameState.lotCount % this.lotsOnPage != 0) || (GameState.lotCount == 0))
            {
                num++;
            }
            this.pageNum.text = this.currentPage + " / " + num;
            IClick onClick = null;
            IClick click2 = null;
            IClick click3 = null;
            IClick click4 = null;
            // With a single page all four clicks stay null and are still passed to setOnClick. The
            // first page gets only Next and Last, the last page only Prev and First, and a middle
            // page gets all four. Each click carries mode 3 (the CHANGE_PAGE value) and the target
            // page.
            if (num != 1)
            {
                if (this.currentPage == 1)
                {
                    click3 = new IOpenMarketClick(this.parentClick, 3, this.currentPage + 1, 12);
                    click2 = new IOpenMarketClick(this.parentClick, 3, num, 12);
                }
                else if (this.currentPage == num)
                {
                    click4 = new IOpenMarketClick(this.parentClick, 3, this.currentPage - 1, 12);
                    onClick = new IOpenMarketClick(this.parentClick, 3, 1, 12);
                }
                else
                {
                    click3 = new IOpenMarketClick(this.parentClick, 3, this.currentPage + 1, 12);
                    click4 = new IOpenMarketClick(this.parentClick, 3, this.currentPage - 1, 12);
                    onClick = new IOpenMarketClick(this.parentClick, 3, 1, 12);
                    click2 = new IOpenMarketClick(this.parentClick, 3, num, 12);
                }
            }
            ControlCollection.setOnClick(this.lastButton, click2);
            ControlCollection.setOnClick(this.firstButton, onClick);
            ControlCollection.setOnClick(this.nextButton, click3);
            ControlCollection.setOnClick(this.prevButton, click4);
        }

        /// <summary>
        /// Builds one card from the card prefab. The price label is requireSilver / ResCount
        /// rounded to one decimal; for example, 100 silver for 3 units shows 33.3. The card's
        /// object name is set to the lot id.
        /// </summary>
        private GameObject createCard(TradeLot tradeLot)
        {
            GameObject prefab = UnityEngine.Object.Instantiate(this.cardPrefab) as GameObject;
            GameObject controlChildByName = ControlCollection.getControlChildByName(prefab, "ResIcon");
            UILabel component = ControlCollection.getControlChildByName(prefab, "ResCount").GetComponent<UILabel>();
            UILabel label2 = ControlCollection.getControlChildByName(prefab, "Seller").GetComponent<UILabel>();
            UILabel label3 = ControlCollection.getControlChildByName(prefab, "PriceForOne").GetComponent<UILabel>();
            UILabel label4 = ControlCollection.getControlChildByName(prefab, "Sum").GetComponent<UILabel>();
            ControlCollection.setControlImage(controlChildByName, CommonConstants.items[tradeLot.offerItemId].Smallpic());
            component.text = tradeLot.ResCount.ToString();
            label2.text = tradeLot.userName;
            label3.text = Math.Round((double) (((float) tradeLot.requireSilver) / ((float) tradeLot.ResCount)), 1).ToString();
            label4.text = tradeLot.requireSilver.ToString();
            prefab.name = tradeLot.id.ToString();
            NGUITools.SetActive(prefab, true);
            // The player's own lots open the my-lot info window, which offers cancelling. Lots
            // from other players open the buy window.
            if (tradeLot.userId == GameState.currentUser.id)
            {
                ControlCollection.setOnClick(prefab, new IOpenMarketMyLotInfoClick(this.myClick, tradeLot));
            }
            else
            {
                ControlCollection.setOnClick(prefab, new IOpenMarketLotInfoClick(this.myClick, tradeLot));
            }
            return prefab;
        }

        /// <summary>
        /// Flips one category and sends a new request. currentPage is kept as it is. itemId must be
        /// one of the four keys, or the indexer read throws.
        /// </summary>
        public void showResource(int itemId)
        {
            this.showCatrgory[itemId] = !this.showCatrgory[itemId];
            this.getTradeLots();
        }

        public void setPage(int pageNum)
        {
            this.currentPage = pageNum;
            this.getTradeLots();
        }

        /// <summary>
        /// Turns showCatrgory into the JSON list of enabled category names and sends it with the
        /// page size and a zero-based page index. If every category is off, an empty array is sent.
        /// Keys that are not among the four cases are skipped.
        /// </summary>
        public void getTradeLots()
        {
            JSONArray array = new JSONArray();
            foreach (int num in this.showCatrgory.Keys)
            {
                switch (num)
                {
                    case 0x7d5:
                        if (this.showCatrgory[num])
                        {
                            array.put("food");
                        }
                        break;

                    case 0x7d3:
                        if (this.showCatrgory[num])
                        {
                            array.put("stone");
                        }
                        break;

                    case 0x7d4:
                        if (this.showCatrgory[num])
                        {
                            array.put("iron");
                        }
                        break;

                    case 0x7d2:
                        if (this.showCatrgory[num])
                        {
                            array.put("wood");
                        }
                        break;
                }
            }
            PostHelper.getTradeLots(array, this.lotsOnPage, this.currentPage - 1);
        }
    }
}
