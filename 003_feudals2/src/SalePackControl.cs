/*
 * Shows a discounted premium pack offer: show stores the price-list position, update looks the
 * pack's premium item up in GameState.dicPremiumItems and hands its award list to fillPack, and
 * the Cancel button is bound to close the window and drop it from the promo notification queue.
 * fillPack takes the owning control and the pack object as arguments, hides every award slot it
 * finds, then fills icon slots first and spills the remaining awards into text-only slots.
 * setElementWithIcon and setElementOnlyText turn an award type string and id into an icon and a
 * display name. When a position is given, fillPack also sets the item name, the crystal prices and
 * a premium-item purchase on the Buy button.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
    /// <summary>
    /// Binds to the scene object registered as "SalePack"; SalePackCrystalControl reuses this class
    /// with its own object and purchase flow.
    /// </summary>
    public class SalePackControl : Control
    {
        protected const String xMark = "×";

        protected UnityEngine.GameObject closeButton;
        protected UnityEngine.GameObject buyButton;

        /// <summary>
        /// Price-list position of the pack being shown; set by show and read by update, so it is
        /// null until show has run.
        /// </summary>
        protected PriceListNew.Position p;

        protected UILabel oldPrice;
        protected UILabel newPrice;

        private static Dictionary<string, int> km;

        private static Dictionary<string, int> kn;

        public SalePackControl() : base()
        {
            // cntrl is assigned before the Buy and Cancel children are resolved.
            this.cntrl = ControlCollection.getInstance().getNamedGO("SalePack");
            this.buyButton = this.getChildByName("Buy");
            this.closeButton = this.getChildByName("Cancel");
        }

        public void show(PriceListNew.Position p)
        {
            base.show();
            // p must be stored before update, because update reads p.skuPremiumItemId at once.
            this.p = p;

            update();

            // The close handler is rebound on every show, and it also removes the offer from the
            // promo notification queue.
            ControlCollection.setOnClick(this.closeButton, new ICloseClick(this, new IRemoveFromPromoNotificationQueueClick(true)));
        }

        public override void hide()
        {
            base.hide();
        }

        /// <summary>
        /// Fills one icon slot. The count label always gets "×" plus cnt, e.g. cnt 250 gives
        /// "×250". For an award type not listed below, all three icon holders stay hidden and the
        /// name label keeps its old text.
        /// </summary>
        public static void setElementWithIcon(UnityEngine.GameObject element, String awardItemType, int id, int cnt)
        {
            UILabel elementName = ControlCollection.getControlChildByName(element, "Name").GetComponent<UILabel>();
            UILabel elementCount = ControlCollection.getControlChildByName(element, "Count").GetComponent<UILabel>();
            UnityEngine.GameObject elementIconRes = ControlCollection.getControlChildByName(element, "IconRes");
            UnityEngine.GameObject elementIconSubscription = ControlCollection.getControlChildByName(element, "IconSubscription");
            UnityEngine.GameObject elementIconUnitOrItem = ControlCollection.getControlChildByName(element, "IconUnitOrItem");

            // All three icon holders are hidden first, so a slot reused for a different award type
            // shows only the one icon chosen below.
            NGUITools.SetActive(elementIconRes, false);
            NGUITools.SetActive(elementIconSubscription, false);
            NGUITools.SetActive(elementIconUnitOrItem, false);

            elementCount.text = "×" + cnt;

            string icon = String.Empty;

            switch (awardItemType)
            {
                case "subscription":
                    // A subscription has no icon of its own here; the image comes from the bonus
                    // type of its first bonus.
                    icon = GameState.dicBonusTypes[GameState.dicSubscriptions[id].bonuses[0].bonusType].image;
                    ControlCollection.setControlImage(elementIconSubscription, icon);
                    NGUITools.SetActive(elementIconSubscription, true);
                    elementName.text = GameState.dicSubscriptions[id].name;
                    break;
                // premium_items use the subscription icon holder, while teleport and rename use
                // the unit or item holder, although all three read dicPremiumItems.
                case "premium_items":
                    icon = GameState.dicPremiumItems[id].icon;
                    ControlCollection.setControlImage(elementIconSubscription, icon);
                    NGUITools.SetActive(elementIconSubscription, true);
                    elementName.text = GameState.dicPremiumItems[id].name;
                    break;
                case "teleport":
                    icon = GameState.dicPremiumItems[id].icon;
                    ControlCollection.setControlImage(elementIconUnitOrItem, icon);
                    NGUITools.SetActive(elementIconUnitOrItem, true);
                    elementName.text = GameState.dicPremiumItems[id].name;
                    break;
                case "rename":
                    icon = GameState.dicPremiumItems[id].icon;
                    ControlCollection.setControlImage(elementIconUnitOrItem, icon);
                    NGUITools.SetActive(elementIconUnitOrItem, true);
                    elementName.text = GameState.dicPremiumItems[id].name;
                    break;
                case "timer":
                    // Timers take their display name from description rather than a name field.
                    icon = GameState.timersList[id].image;
                    ControlCollection.setControlImage(elementIconUnitOrItem, icon);
                    NGUITools.SetActive(elementIconUnitOrItem, true);
                    elementName.text = GameState.timersList[id].description;
                    break;
                case "mercenaries":
                    icon = GameState.mercenaries[id].troopInfo.image;
                    ControlCollection.setControlImage(elementIconUnitOrItem, icon);
                    NGUITools.SetActive(elementIconUnitOrItem, true);
                    elementName.text = GameState.mercenaries[id].troopInfo.name;
                    break;
                case "food":
                    // Resource types use fixed sprite names and localized names from TextConstants
                    // instead of GameState lookups.
                    icon = "seed_160";
                    ControlCollection.setControlImage(elementIconRes, icon);
                    NGUITools.SetActive(elementIconRes, true);
                    elementName.text = TextConstants.FOOD();
                    break;
                case "stone":
                    icon = "stone_160";
                    ControlCollection.setControlImage(elementIconRes, icon);
                    NGUITools.SetActive(elementIconRes, true);
                    elementName.text = TextConstants.STONE();
                    break;
                case "iron":
                    icon = "metal_160";
                    ControlCollection.setControlImage(elementIconRes, icon);
                    NGUITools.SetActive(elementIconRes, true);
                    elementName.text = TextConstants.IRON();
                    break;
                case "wood":
                    icon = "wood_160";
                    ControlCollection.setControlImage(elementIconRes, icon);
                    NGUITools.SetActive(elementIconRes, true);
                    elementName.text = TextConstants.WOOD();
                    break;
                case "silver":
                    icon = "silver_160";
                    ControlCollection.setControlImage(elementIconRes, icon);
                    NGUITools.SetActive(elementIconRes, true);
                    elementName.text = TextConstants.SILVER();
                    break;
                case "essence":
                    icon = "soul_160";
                    ControlCollection.setControlImage(elementIconRes, icon);
                    NGUITools.SetActive(elementIconRes, true);
                    elementName.text = TextConstants.ESSENCE();
                    break;
            }
        }

        /// <summary>
        /// Text-only counterpart of setElementWithIcon, using the same type-to-name mapping but no
        /// icons.
        /// </summary>
        public static void setElementOnlyText(UILabel element, String awardItemType, int id, int cnt)
        {
            string elementName = String.Empty;

            switch (awardItemType)
            {
                case "subscription":
                    elementName = GameState.dicSubscriptions[id].name;
                    break;
                case "premium_items":
                    elementName = GameState.dicPremiumItems[id].name;
                    break;
                case "teleport":
                    elementName = GameState.dicPremiumItems[id].name;
                    break;
                case "rename":
                    elementName = GameState.dicPremiumItems[id].name;
                    break;
                case "timer":
                    elementName = GameState.timersList[id].description;
                    break;
                case "mercenaries":
                    elementName = GameState.mercenaries[id].troopInfo.name;
                    break;
                case "food":
                    elementName = TextConstants.FOOD();
                    break;
                case "stone":
                    elementName = TextConstants.STONE();
                    break;
                case "iron":
                    elementName = TextConstants.IRON();
                    break;
                case "wood":
                    elementName = TextConstants.WOOD();
                    break;
                case "silver":
                    elementName = TextConstants.SILVER();
                    break;
                case "essence":
                    elementName = TextConstants.ESSENCE();
                    break;
            }

            // E.g. cnt 3 with "food" gives "×3 " followed by the food name; an unknown type leaves
            // the name empty and the text ends in a space.
            element.text = "×" + cnt + " " + elementName;
        }

        /// <summary>
        /// Fills any pack layout from an award list. Slots missing from the layout are skipped, so
        /// a pack can have fewer than eleven. Awards beyond the icon and text slot counts are not
        /// shown. With p null, only the award slots change.
        /// </summary>
        public static void fillPack(Control control, UnityEngine.GameObject pack, List<PremiumItem.AwardItem> awards, PriceListNew.Position p)
        {
            List<UnityEngine.GameObject> packElements = new List<UnityEngine.GameObject>();
            List<UILabel> packTextOnlyElements = new List<UILabel>();

            // Element0 to Element4 are icon slots and Element5 to Element10 are text-only labels.
            for (int i = 0; i <= 4; i++)
            {
                UnityEngine.GameObject element = ControlCollection.getControlChildByName(pack, "Element" + i);
                if (element != null)
                {
                    packElements.Add(element);
                }
            }

            for (int i = 5; i <= 10; i++)
            {
                UnityEngine.GameObject element = ControlCollection.getControlChildByName(pack, "Element" + i);
                if (element != null)
                {
                    packTextOnlyElements.Add(element.GetComponent<UILabel>());
                }
            }

            foreach (UnityEngine.GameObject element in packElements)
            {
                // Every slot is hidden before filling, so slots used by a longer award list stay
                // hidden.
                NGUITools.SetActive(element, false);
            }

            foreach (UnityEngine.GameObject element in packElements)
            {
                NGUITools.SetActive(element, false);
            }

            foreach (UILabel element in packTextOnlyElements)
            {
                NGUITools.SetActive(element.gameObject, false);
            }

            int awardsCount = awards.Count;
            // Icon slots are used first: e.g. 8 awards and 5 icon slots fill all 5.
            int firstPackElementsCount = Math.Min(awardsCount, packElements.Count);
            int i2 = 0;
            for (i2 = 0; i2 < firstPackElementsCount; i2++)
            {
                NGUITools.SetActive(packElements[i2], true);
                setElementWithIcon(packElements[i2], awards[i2].awardItemType, awards[i2].id, awards[i2].count);
            }

            // Continuing the example, 8 - 5 leaves 3 awards for text slots; with 3 awards the
            // result is -2, Math.Min stays negative and the text loop does not run.
            awardsCount -= packElements.Count;
            int secondPackElementsCount = Math.Min(awardsCount, packTextOnlyElements.Count);
            for (int i = 0; i < secondPackElementsCount; i++)
            {
                NGUITools.SetActive(packTextOnlyElements[i].gameObject, true);
                // Text slots only run when every icon slot is filled, so offsetting by
                // firstPackElementsCount continues right after the last icon award, e.g. awards[5]
                // goes to Element5.
                setElementOnlyText(packTextOnlyElements[i], awards[i + firstPackElementsCount].awardItemType, awards[i + firstPackElementsCount].id, awards[i + firstPackElementsCount].count);
            }

            // Название товара
            if (p != null)
            {
                UILabel packItemName = ControlCollection.getControlChildByName(pack, "ItemName").GetComponent<UILabel>();
                // The name is wrapped between two fixed characters from the Unicode private-use
                // range.
                packItemName.text = "\uE06D" + GameState.dicPremiumItems[p.skuPremiumItemId].name + "\uE06E";

                // Кнопка покупки
                UnityEngine.GameObject packBuyButton = ControlCollection.getControlChildByName(pack, "Buy");
                // Buy closes this control and carries a premium-item purchase for p's item in the
                // current city plus removal from the promo queue.
                ControlCollection.setOnClick(packBuyButton, new ICloseClick(control, new IBuyPremiumItem(p.skuPremiumItemId, GameState.currentCity.id, packBuyButton), new IRemoveFromPromoNotificationQueueClick(true), true));

                UILabel packOldPrice = ControlCollection.getControlChildByName(pack, "OldPrice").GetComponent<UILabel>();
                UILabel packNewPrice = ControlCollection.getControlChildByName(pack, "NewPrice").GetComponent<UILabel>();

                // Premium packs show crystal prices as bare numbers.
                packOldPrice.text = p.skuOldCrystalPrice.ToString();
                packNewPrice.text = p.skuNewCrystalPrice.ToString();
            }
        }

        /// <summary>
        /// Requires p; calling it before show dereferences a null position.
        /// </summary>
        public override void update()
        {
            base.update();
            int superPackId = p.skuPremiumItemId;
            fillPack(this, cntrl, GameState.dicPremiumItems[superPackId].awards, p);
        }
    }
}
