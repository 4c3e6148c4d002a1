/*
 * Shows a panel of premium items that can be bought for respect, filtered by one of five
 * categories. The constructor looks up every needed GameObject once. show hides three sibling
 * panels, stores the category and calls update(true). update rebuilds the header tabs, the
 * category buttons and the slider list. For each buyable item in the active category it clones the
 * template card and wires its buy button either to a purchase or to an assistant window. Between
 * refreshes it keeps the scroll position through currentOffset.
 */
using System;
using UnityEngine;

namespace feudals2
{
    //панель с пучком категорий, список которые можно купить на респект
    public class CastleRespectPremiumItemsControl:AnimatedControlWithHeader
    {
        /// <summary>
        /// These values are passed to IOpenCastleRespectPremiumItemsClick and compared in update's
        /// switch. Any other value, including the initial -1 of category, matches no case, so the
        /// list stays empty.
        /// </summary>
        public const int CATEGORY_ACCELERATION=1;
        public const int CATEGORY_BEST=2;
        public const int CATEGORY_BONUSES=3;
        public const int CATEGORY_MERCENARIES=4;
        public const int CATEGORY_RESOURCES = 5;
        // активная категория
        public int category = -1;
        // для корректного позиционирования
        private float currentOffset;
        // шаблон карточки
        private GameObject premiumCard;
        // категории
        private GameObject category1, category2, category3, category4, category5;
        // слайдер
        private UIScrollView scrollView;
        /// <summary>
        /// Lives on the same "Scroll View" object as scrollView; update clears it and fills it with
        /// card clones.
        /// </summary>
        private UIApexSlider slider;
        // текущее количество респекта
        private UILabel respectCount;
        // кнопка получить респект
        private GameObject respectBtn;
        // кнопка получить кристаллы
        private GameObject crystalBtn;
        /// <summary>
        /// cntrl and header are assigned first because the later getControlChildByName calls take
        /// them as the parent to search under.
        /// </summary>
        public CastleRespectPremiumItemsControl():base()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("CastleRespectPremiumItems");
            header = ControlCollection.getInstance().getNamedGO("Header4Respect");
            premiumCard = getChildByName("PremiumCard");
            respectCount = ControlCollection.getControlChildByName(header, "RespectText").GetComponent<UILabel>();
            respectBtn = ControlCollection.getControlChildByName(header, "RespectBtn");
            crystalBtn = ControlCollection.getControlChildByName(header, "Crystal");
            category1 = ControlCollection.getControlChildByName(cntrl, "Acceleration");
            category2 = ControlCollection.getControlChildByName(cntrl, "Best");
            category3 = ControlCollection.getControlChildByName(cntrl, "Bonuses");
            category4 = ControlCollection.getControlChildByName(cntrl, "Mercenaries");
            category5 = ControlCollection.getControlChildByName(cntrl, "Resources");
            GameObject o = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = o.GetComponent<UIScrollView>();
            slider = o.GetComponent<UIApexSlider>();
            // The panel of the scroll object is resized here once, at construction, not on each
            // show.
            CommonHelper.aspectRatioResizePanel(o.GetComponent<UIPanel>(), 2);
        }
        //открытие окна
        public void show(IClick myClick, IClick parentClick, int category,int showType)
        {
            // скрыть все, кроме себя
            AnimatedControlWithHeader r = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Rooms");
            // The Rooms, BuildingInfo and CastleRespect panels are hidden so only this panel stays
            // visible among them.
            r.hide(2);

            AnimatedControlWithHeader bi = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
            bi.hide(2);

            AnimatedControlWithHeader rc = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CastleRespect");
            rc.hide(2);

            // Stored before update runs, because update reads this field to pick which items to
            // list and which category button to mark.
            this.category = category;
            // The template stays inactive so it never shows in the list itself;
            // createPremiumItemCard activates each clone instead.
            NGUITools.SetActive(premiumCard, false);
            show(myClick, parentClick, showType);
            NGUITools.SetActive(respectBtn, true);
            NGUITools.SetActive(crystalBtn, false);
            ControlHelper.selectBackCloseButton(header, this);
            // Passing true makes update scroll to drag amount (1,1) instead of restoring an
            // earlier offset.
            update(true);
        }
        /// <summary>
        /// Clones the template card and fills in the description, cost in respect, name, owned
        /// count and icon. It returns the active clone; the caller adds it to the slider.
        /// </summary>
        private GameObject createPremiumItemCard(PremiumItem pi)
        {
            GameObject card = (GameObject)GameObject.Instantiate(premiumCard);
            UILabel description = ControlCollection.getControlChildByName(card, "Description").GetComponent<UILabel>();
            UILabel cost = ControlCollection.getControlChildByName(card, "Cost").GetComponent<UILabel>();
            UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
            UILabel count = ControlCollection.getControlChildByName(card, "Count").GetComponent<UILabel>();

            description.text = pi.description;
            cost.text = pi.costRespect.ToString();
            name.text = pi.name;
            int c = 0;
            // Linear scan of the user's items; the first entry whose item Equals pi gives the
            // count. If nothing matches, 0 is shown.
            foreach (UserPremiumItem upp in GameState.currentUser.premiumItems)
            {
                if (upp.item.Equals(pi))
                {
                    c = upp.count;
                    break;
                }
            }
            count.text = System.String.Format(TextConstants.PREMIUM_ITEMS_COUNT(), c);
            
            GameObject im = ControlCollection.getControlChildByName(card, "Icon");
            ControlCollection.setControlImage(im, pi.icon);

            NGUITools.SetActive(card, true);
            return card;
        }
        //обновление окна
        override public void update()
        {
            // A plain refresh passes false, so the previous scroll offset is restored rather than
            // reset.
            update(false);
        }
        public void update(bool firstShow)
        {
            // количество респекта
            respectCount.text = GameState.currentUser.respect.ToString();

            // установка категорий
            String[] headerNames = {TextConstants.INFO(),
                                   TextConstants.ROOMS(),
                                   TextConstants.RESPECT_EARN(),
                                   TextConstants.RESPECT_SPEND()};
            // Parallel to headerNames, entry by entry. The fourth tab, RESPECT_SPEND, gets a null
            // click, and selectHeader is called with 4 just below.
            IClick[] headerClicks = {new IOpenBuildingInfoClick(parentClick, GameState.currentCity.mainBuilding, 11),
                                    new IOpenCityRoomClick(parentClick, 11), new IOpenCastleRespectContractsClick(parentClick, 11),
                                    null
                                    };
            ControlHelper.setHeader(header, string.Empty, headerNames, headerClicks);
            ControlHelper.selectHeader(header, 4);

            // Each category button reopens this panel through a click carrying its own category
            // constant.
            ControlCollection.setOnClick(category1, new IOpenCastleRespectPremiumItemsClick(parentClick, CATEGORY_ACCELERATION,12));
            ControlCollection.setOnClick(category2, new IOpenCastleRespectPremiumItemsClick(parentClick, CATEGORY_BEST,12));
            ControlCollection.setOnClick(category3, new IOpenCastleRespectPremiumItemsClick(parentClick, CATEGORY_BONUSES,12));
            ControlCollection.setOnClick(category4, new IOpenCastleRespectPremiumItemsClick(parentClick, CATEGORY_MERCENARIES, 12));
            ControlCollection.setOnClick(category5, new IOpenCastleRespectPremiumItemsClick(parentClick, CATEGORY_RESOURCES, 12));
            
            // установка списоков
            slider.indent = 5;
            // Clearing and reinitialising the slider first removes the cards of the previous call,
            // so a refresh does not duplicate them.
            slider.clear();
            slider.init();
            scrollView.ResetPosition();
            foreach (PremiumItem pi in GameState.dicPremiumItems.Values)
            {
                GameObject card = null;
                // Only items with canBuy equal to 1 are considered. Each category then also
                // requires its own flag to equal 1.
                if (pi.canBuy == 1)
                {
                    switch (category)
                    {
                        case CATEGORY_ACCELERATION:
                            // Marks the active category's tumbler. This happens inside the loop,
                            // once for every buyable item, not once per update.
                            category1.GetComponent<UITumbler>().OnClick();
                            if (pi.premium_accelerations == 1)
                            {
                                card = createPremiumItemCard(pi);
                                GameObject buyBut = ControlCollection.getControlChildByName(card, "BuyButton");
                                NGUITools.SetActive(buyBut, true);
                            }
                            break;
                        case CATEGORY_BEST:
                            category2.GetComponent<UITumbler>().OnClick();
                            if (pi.premium_best == 1)
                            {
                                card = createPremiumItemCard(pi);
                                GameObject buyBut = ControlCollection.getControlChildByName(card, "BuyButton");
                                NGUITools.SetActive(buyBut, true);
                            }
                            break;
                        case CATEGORY_BONUSES:
                            category3.GetComponent<UITumbler>().OnClick();
                            if (pi.premium_bonuses == 1)
                            {
                                card = createPremiumItemCard(pi);
                                GameObject buyBut = ControlCollection.getControlChildByName(card, "BuyButton");
                                NGUITools.SetActive(buyBut, true);
                            }
                            break;
                        case CATEGORY_MERCENARIES:
                            category4.GetComponent<UITumbler>().OnClick();
                            if (pi.premium_mercenaries == 1)
                            {
                                card = createPremiumItemCard(pi);
                                GameObject buyBut = ControlCollection.getControlChildByName(card, "BuyButton");
                                NGUITools.SetActive(buyBut, true);
                            }
                            break;
                        case CATEGORY_RESOURCES:
                            category5.GetComponent<UITumbler>().OnClick();
                            if (pi.premium_resources == 1)
                            {
                                card = createPremiumItemCard(pi);
                                GameObject buyBut = ControlCollection.getControlChildByName(card, "BuyButton");
                                NGUITools.SetActive(buyBut, true);
                            }
                            break;
                    }
                    // card stays null when the item's flag for the active category is not 1, or
                    // when category matches no case.
                    if (card != null)
                    {
                        // The buy button is looked up on the object addBlock returns, not on card,
                        // so the handler lands on what the slider holds. The key is "shop"
                        // followed by the item id.
                        GameObject b = slider.addBlock(card, "shop" + pi.id);

                        GameObject buyButton = ControlCollection.getControlChildByName(b, "BuyButton");
                        // Affordability is judged with the respect at build time. For example,
                        // respect 50 against cost 80 wires the assistant window instead of a
                        // purchase. The check is redone on the next update.
                        if (GameState.currentUser.respect >= pi.costRespect)
                        {
                            ControlCollection.setOnClick(buyButton, new IBuyPremiumItemForRespect(pi.id,GameState.currentUser.mainCityId,buyButton));
                        }
                        else
                        {
                            AssistantSmallControl c = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                            // The assistant's OK button closes it and opens the respect contracts
                            // panel; its other button only closes it.
                            ControlCollection.setOnClick(buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RESPECT(), TextConstants.OK(), TextConstants.CLOSE(), new ICloseClick(c, new IOpenCastleRespectContractsClick(parentClick, 11), false), new ICloseClick(c, false)));
                        }

                    }
                }
            }
            // On first show the view is moved to drag amount (1,1), and the resulting y is
            // recorded as currentOffset.
            if (firstShow)
            {
                scrollView.ResetPosition();
                scrollView.SetDragAmount(1, 1, false);
                currentOffset = scrollView.gameObject.transform.localPosition.y;
            }
            else   
            {
                // The current y is saved before ResetPosition and the probes below move the view.
                currentOffset = scrollView.gameObject.transform.localPosition.y;

                // The view is moved to both drag extremes to measure the y range of the rebuilt
                // content.
                scrollView.ResetPosition();
                scrollView.SetDragAmount(0, 0, false);
                float beginY = scrollView.gameObject.transform.localPosition.y;

                scrollView.SetDragAmount(1, 1, false);
                float endY = scrollView.gameObject.transform.localPosition.y;

                // The saved y is turned into a fraction of that range. With beginY 0, endY 400 and
                // currentOffset 100, c is 0.25. When a is 0 the division is skipped and c is 0.
                float a = endY - beginY;
                float c = a != 0 ? (currentOffset - beginY) / a : 0;
                scrollView.SetDragAmount(c, c, false);
            }
        }
    }
}
