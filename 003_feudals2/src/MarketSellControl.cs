/*
 * Drives a market panel for putting one city resource up for sale as a lot. Each resource card has
 * a scrollbar, a chosen-count label and a max label, and the silver card's scrollbar sets a unit
 * price instead of an amount. show hides the sibling market panels, hooks every scrollbar to
 * changeCount through IChangeMarketSellScrollBar, and then calls update, which resets the cards,
 * turns input on or off by carriage count and rebuilds the per-resource caps. changeCount writes
 * the chosen amount or price into the shared fields resCount, cost, currentResource and
 * currentItemId, and setFooterCounts turns them into sale total, tax, profit, carriages needed and
 * the make-lot button state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    internal class MarketSellControl : AnimatedControlWithHeader
    {
        private GameObject woodCard;
        private GameObject stoneCard;
        private GameObject foodCard;

        private GameObject ironCard;
        private GameObject silverCard;

        /// <summary>
        /// Per-resource selection state keyed by the id changeCount pairs with each card name (2005
        /// food, 2003 stone, 2002 wood, 2004 iron, 2008 silver); initSelectedCount clears and
        /// refills it on every update, and carriagesRequired reads it.
        /// </summary>
        private Dictionary<int, SelectedResourceElement> selectedResources = new Dictionary<int, SelectedResourceElement>();

        private GameObject footer;
        private GameObject restrictionFooter;
        private GameObject sellIcon;
        private GameObject makeLot;

        private UIScrollbarLabel foodScrollLabel;
        private UIScrollbarLabel stoneScrollLabel;
        private UIScrollbarLabel woodScrollLabel;
        private UIScrollbarLabel ironScrollLabel;
        private UIScrollbarLabel silverScrollLabel;

        private UILabel maxFood;
        private UILabel maxStone;
        private UILabel maxWood;
        private UILabel maxIron;
        private UILabel maxSilver;

        private UILabel chosenFood;
        private UILabel chosenStone;
        private UILabel chosenWood;
        private UILabel chosenIron;
        private UILabel chosenSilver;

        private UILabel sellCount;
        private UILabel sellPrice;
        private UILabel profit;
        private UILabel tax;
        private UILabel carriages;

        /// <summary>
        /// Only the wood, stone, food and iron cards are added, so the reset loop in changeCount
        /// never reads or zeroes the silver card.
        /// </summary>
        private List<GameObject> cards = new List<GameObject>();

        /// <summary>
        /// Set together with resCount in changeCount; setFooterCounts only builds the lot click
        /// when resCount is above zero, which can only happen after this has been assigned.
        /// </summary>
        private SelectedResourceElement currentResource = null;
        /// <summary>
        /// -1 means no card has been moved yet; setFooterCounts skips the sell icon in that case
        /// and also for the silver id 2008.
        /// </summary>
        private int currentItemId = -1;

        /// <summary>
        /// Unit price from the silver card, rounded to one decimal and never below 0.1 once set;
        /// setFooterCounts multiplies it by resCount.
        /// </summary>
        private Single cost;
        /// <summary>
        /// Amount of the single resource currently chosen for the lot.
        /// </summary>
        private int resCount;

        public MarketSellControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("MarketSend");
            header = ControlCollection.getInstance().getNamedGO("Header4");
            
            footer = getChildByName("Footer");
            restrictionFooter = getChildByName("FooterRestr");

            woodCard = getChildByName("WoodCard");
            stoneCard = getChildByName("StoneCard");
            foodCard = getChildByName("FoodCard");

            ironCard = getChildByName("IronCard");
            silverCard = getChildByName("SilverCard");

            foodScrollLabel = ControlCollection.getControlChildByName(foodCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            stoneScrollLabel = ControlCollection.getControlChildByName(stoneCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            woodScrollLabel = ControlCollection.getControlChildByName(woodCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            ironScrollLabel = ControlCollection.getControlChildByName(ironCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            silverScrollLabel = ControlCollection.getControlChildByName(silverCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            
            maxFood = ControlCollection.getControlChildByName(foodCard, "FullCount").GetComponent<UILabel>();
            maxStone = ControlCollection.getControlChildByName(stoneCard, "FullCount").GetComponent<UILabel>();
            maxWood = ControlCollection.getControlChildByName(woodCard, "FullCount").GetComponent<UILabel>();
            maxIron = ControlCollection.getControlChildByName(ironCard, "FullCount").GetComponent<UILabel>();
            maxSilver = ControlCollection.getControlChildByName(silverCard, "FullCount").GetComponent<UILabel>();
            
            chosenFood = ControlCollection.getControlChildByName(foodCard, "ChosenCount").GetComponent<UILabel>();
            chosenStone = ControlCollection.getControlChildByName(stoneCard, "ChosenCount").GetComponent<UILabel>();
            chosenWood = ControlCollection.getControlChildByName(woodCard, "ChosenCount").GetComponent<UILabel>();
            chosenIron = ControlCollection.getControlChildByName(ironCard, "ChosenCount").GetComponent<UILabel>();
            chosenSilver = ControlCollection.getControlChildByName(silverCard, "ChosenCount").GetComponent<UILabel>();

            cards.Add(woodCard);
            cards.Add(stoneCard);
            cards.Add(foodCard);
            cards.Add(ironCard);

            sellIcon = getChildByName("SellIcon");
            makeLot = getChildByName("MakeLot");

            sellCount = getChildByName("SellCount").GetComponent<UILabel>();
            sellPrice = getChildByName("SellPrice").GetComponent<UILabel>();
            profit = getChildByName("Profit").GetComponent<UILabel>();
            tax = getChildByName("Tax").GetComponent<UILabel>();

            carriages = getChildByName("Carriage").GetComponent<UILabel>();

            // Both footers are pinned to the bottom of the screen using the panel's own vertical
            // offset, so whichever one update activates sits in the same place.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(restrictionFooter, cntrl.transform.localPosition.y);
        }

        public void show(IClick myClick, IClick parentClick, int showType)
        {
            // The info, buy and my-lots panels share the header with this one, so they are hidden
            // before base.show brings this tab up.
            AnimatedControlWithHeader buildingInfoControl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
            buildingInfoControl.hide(2);

            AnimatedControlWithHeader marketControl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Market");
            marketControl.hide(2);

            AnimatedControlWithHeader marketMyLotsControl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("MarketMyLots");
            marketMyLotsControl.hide(2);

            base.show(myClick, parentClick, showType);

            ControlHelper.selectBackCloseButton(header, this);
            setHeader();
            
            // Listeners are set on each show, and each one is given its card object so changeCount
            // can tell which scrollbar moved.
            foodScrollLabel.setOnChangeScrollBar(new IChangeMarketSellScrollBar(this, foodCard));
            stoneScrollLabel.setOnChangeScrollBar(new IChangeMarketSellScrollBar(this, stoneCard));
            woodScrollLabel.setOnChangeScrollBar(new IChangeMarketSellScrollBar(this, woodCard));
            ironScrollLabel.setOnChangeScrollBar(new IChangeMarketSellScrollBar(this, ironCard));
            silverScrollLabel.setOnChangeScrollBar(new IChangeMarketSellScrollBar(this, silverCard));

            // Placeholder text only; update then calls setFooterCounts, which rewrites it with the
            // carriages actually needed.
            carriages.text = "0 / " + GameState.currentCity.carriage;
            update();
        }

        public override void update()
        {
            base.update();

            // The silver label starts at "0.1", the lowest price changeCount allows, while all
            // amount labels start at zero.
            chosenFood.text = "0";
            chosenStone.text = "0";
            chosenWood.text = "0";
            chosenIron.text = "0";
            chosenSilver.text = "0.1";

            foodCard.GetComponent<UIScrollBar>().value = 0;
            stoneCard.GetComponent<UIScrollBar>().value = 0;
            woodCard.GetComponent<UIScrollBar>().value = 0;
            ironCard.GetComponent<UIScrollBar>().value = 0;
            silverCard.GetComponent<UIScrollBar>().value = 0;

            // With no carriages nothing can be delivered: the restriction footer replaces the
            // normal one and the card foreground colliders are turned off, so the scrollbars
            // cannot be dragged.
            if (GameState.currentCity.carriage > 0)
            {
                NGUITools.SetActive(footer, true);
                NGUITools.SetActive(restrictionFooter, false);
                ControlCollection.getControlChildByName(foodCard, "Foreground").GetComponent<BoxCollider>().enabled = true;
                ControlCollection.getControlChildByName(stoneCard, "Foreground").GetComponent<BoxCollider>().enabled = true;
                ControlCollection.getControlChildByName(woodCard, "Foreground").GetComponent<BoxCollider>().enabled = true;
                ControlCollection.getControlChildByName(ironCard, "Foreground").GetComponent<BoxCollider>().enabled = true;
                ControlCollection.getControlChildByName(silverCard, "Foreground").GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                NGUITools.SetActive(footer, false);
                NGUITools.SetActive(restrictionFooter, true);
                ControlCollection.getControlChildByName(foodCard, "Foreground").GetComponent<BoxCollider>().enabled = false;
                ControlCollection.getControlChildByName(stoneCard, "Foreground").GetComponent<BoxCollider>().enabled = false;
                ControlCollection.getControlChildByName(woodCard, "Foreground").GetComponent<BoxCollider>().enabled = false;
                ControlCollection.getControlChildByName(ironCard, "Foreground").GetComponent<BoxCollider>().enabled = false;
                ControlCollection.getControlChildByName(silverCard, "Foreground").GetComponent<BoxCollider>().enabled = false;
            }

            
            // initSelectedCount has to run first, because setFooterCounts and carriagesRequired
            // read the freshly rebuilt selectedResources.
            initSelectedCount();
            setFooterCounts();
        }

        private void setHeader()
        {
            ObjectPosition building = CommonHelper.getBuildingInCityByType(11);
            string[] controlNames = new string[] {
                TextConstants.INFO(), 
                TextConstants.BUY(), 
                TextConstants.SELL(), 
                TextConstants.MY_LOTS()};
            // The null entry sits in the SELL slot because this panel is that tab; selectHeader's
            // index 3 lines up with this third entry.
            IClick[] click = new IClick[] { 
                                        new IOpenBuildingInfoClick(parentClick, building, 11),
                                        new IOpenMarketClick(11),
                                        null,
                                        new IOpenMarketMyLotsClick(parentClick, 11)
                                        };
            ControlHelper.setHeader(header, TextConstants.MARKETPLACE(), controlNames, click);
            ControlHelper.selectHeader(header, 3);
        }

        private void initSelectedCount()
        {
            // Cleared first so the Add calls below do not throw on duplicate keys when update runs
            // again.
            selectedResources.Clear();
            SelectedResourceElement res;
            Int32 remCount;
            
            // Each resource cap is the smaller of what the carriages can carry and what the city
            // holds. Example: 3 carriages of capacity 100 give 300, so 120 stored food caps at 120
            // and 500 stored stone caps at 300. Zero carriages makes every cap 0.
            Int32 caravCap = GameState.currentCity.carriage * GameState.currentCity.CarriageCapacity;
            Int32 cityCap;
            
            remCount = GameState.currentCity.StoredFood;
            cityCap = Math.Min(caravCap, remCount);
            res = new SelectedResourceElement(2005, cityCap);
            selectedResources.Add(2005, res);
            maxFood.text = cityCap.ToString();

            remCount = GameState.currentCity.StoredStone;
            cityCap = Math.Min(caravCap, remCount);
            res = new SelectedResourceElement(2003, cityCap);
            selectedResources.Add(2003, res);
            maxStone.text = cityCap.ToString();

            remCount = GameState.currentCity.StoredWood;
            cityCap = Math.Min(caravCap, remCount);
            res = new SelectedResourceElement(2002, cityCap);
            selectedResources.Add(2002, res);
            maxWood.text = cityCap.ToString();

            remCount = GameState.currentCity.StoredIron;
            cityCap = Math.Min(caravCap, remCount);
            res = new SelectedResourceElement(2004, cityCap);
            selectedResources.Add(2004, res);
            maxIron.text = cityCap.ToString();

            // Silver's max is fixed at 5 and does not depend on city state; it scales the price
            // range that changeCount derives from the scrollbar.
            Int32 accountBalance = 5;
            res = new SelectedResourceElement(2008, accountBalance);
            selectedResources.Add(2008, res);
            maxSilver.text = accountBalance.ToString();
        }

        public void changeCount(GameObject selectedCard)
        {
            int resId = 0;
            // A card with any other name leaves resId at 0, and the dictionary lookup below then
            // throws KeyNotFoundException.
            if (selectedCard.name == "FoodCard") { resId = 2005; }
            else if (selectedCard.name == "StoneCard") { resId = 2003; }
            else if (selectedCard.name == "WoodCard") { resId = 2002; }
            else if (selectedCard.name == "IronCard") { resId = 2004; }
            else if (selectedCard.name == "SilverCard") { resId = 2008; }

            SelectedResourceElement selectedResource = selectedResources[resId];
            
            currentItemId = resId;

            // The silver card sets the price, not an amount. The scrollbar fraction times the max
            // of 5 is rounded to one decimal and raised to at least 0.1. Example: d 0.5 gives 2.5,
            // and d 0 gives 0.1.
            if (resId == 2008)
            {
                UIScrollbarLabel sl = ControlCollection.getControlChildByName(selectedCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
                UILabel mylabel = ControlCollection.getControlChildByName(selectedCard, "ChosenCount").GetComponent<UILabel>();
                float d = float.Parse(sl.text);
                cost = (Single)Math.Round((selectedResource.maxCount * d), 1);
                if (cost<0.1) cost = 0.1f;
                mylabel.text = cost.ToString();
            }
            else
            {
                // A lot holds one resource, so moving one card zeroes the chosen count of every
                // other resource; carriagesRequired then counts only the selected one.
                foreach(Int32 k in selectedResources.Keys)
                {
                    if (k != resId) selectedResources[k].curCount = 0;
                }

                // For the moved card, the fraction times its cap is rounded to one decimal and
                // then cut to an int, and the max label shows what remains. Example: cap 300 and d
                // 0.333 give 99.9, so 99 is chosen and 201 remains. Every other card has its
                // scrollbar and chosen label reset to 0.
                foreach (GameObject card in cards)
                {
                    UIScrollbarLabel sl = ControlCollection.getControlChildByName(card, "ScrollValue").GetComponent<UIScrollbarLabel>();
                    UILabel chosenCount = ControlCollection.getControlChildByName(card, "ChosenCount").GetComponent<UILabel>();
                    UILabel fullCount = ControlCollection.getControlChildByName(card, "FullCount").GetComponent<UILabel>();
                    UIScrollBar myCard = card.GetComponent<UIScrollBar>();
                    if (selectedCard.Equals(card))
                    {
                        float d = float.Parse(sl.text);
                        selectedResource.curCount = (int)Math.Round((selectedResource.maxCount * d), 1);
                        resCount = selectedResource.curCount;
                        chosenCount.text = selectedResource.curCount.ToString();
                        fullCount.text = "" + (selectedResource.maxCount - selectedResource.curCount);
                        currentResource = selectedResource;
                    }
                    else
                    {
                        myCard.value = 0;
                        chosenCount.text = "0";
                    }
                }
            }

            setFooterCounts();
        }

        private void setFooterCounts()
        {
            // The icon follows the last amount card moved; moving the silver card leaves the
            // current icon in place.
            if (2008 != currentItemId && currentItemId != -1)
            {
                string isp = CommonConstants.items.get(currentItemId).Smallpic();
                ControlCollection.setControlImage(sellIcon, isp);
            }
            sellCount.text = resCount.ToString();
            // Gross price is amount times unit price rounded to a whole number, and tax is
            // specific2 of the type-11 building as a rounded percent. Example: 100 units at 1.5
            // give 150, and a specific2 of 0.1 gives a 10 percent tax, so the profit is 150 - 15 =
            // 135.
            int k = (int)Math.Round(resCount * cost);
            sellPrice.text = k.ToString();

            ObjectPosition building = CommonHelper.getBuildingInCityByType(11);

            double tx = (Math.Round(building.getBuildingInfo().specific2 * 100));
            tax.text = String.Format(TextConstants.TAXES_PERCENT(), tx);

            int prft = (int)Math.Round(k - ((k * tx) / 100));
            profit.text = prft.ToString();

            // The button is live only when there are carriages, a price and an amount. The click
            // object captures itemId, resCount and the gross price k at this moment, so it is
            // rebuilt each time the footer is refreshed.
            if (GameState.currentCity.carriage > 0 && cost > 0 && resCount > 0)
            {
                ControlCollection.setControlImage(makeLot, "button_blue_small");
                makeLot.GetComponent<BoxCollider>().enabled = true;
                ControlCollection.setOnClick(makeLot, new ITradeMakeLotClick(currentResource.itemId, resCount, k, makeLot));
            }
            else
            {
                ControlCollection.setControlImage(makeLot, "button_small_inactive");
                makeLot.GetComponent<BoxCollider>().enabled = false;
            }
            
            int carReq = carriagesRequired();
            carriages.text = carReq + " / " + GameState.currentCity.carriage;
        }

        /// <summary>
        /// Number of carriages required to deliver all selected res
        /// </summary>
        /// <returns></returns>
        private int carriagesRequired()
        {
            // Each resource needs its amount divided by carriage capacity, rounded up, and the
            // result is the largest of these. Example: 250 units at capacity 100 give 2 with
            // remainder 50, so 3. A capacity of 0 makes the division throw DivideByZeroException.
            int max = 0;
            foreach(SelectedResourceElement selRes in selectedResources.Values)
            {
                int t = selRes.curCount / GameState.currentCity.CarriageCapacity;
                if (selRes.curCount % GameState.currentCity.CarriageCapacity > 0) t++;
                if (t > max) max = t;
            }
            return max;
        }
    }
}
