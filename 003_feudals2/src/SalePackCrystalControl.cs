/*
 * Variant of the sale pack whose award list contains a crystal amount and which is bought for real
 * money. fillPackWithCrystal takes the "gold" award out of a copy of the list into the CrystalCnt
 * label, lets fillPack lay out the rest, then replaces the Buy handler and price labels that
 * fillPack set.
 */
using System;
using System.Collections.Generic;

namespace feudals2
{
    public class SalePackCrystalControl : SalePackControl
    {

        /// <summary>
        /// The base constructor binds to "SalePack" first; these lines rebind cntrl and both
        /// buttons to "SalePackCrystal".
        /// </summary>
        public SalePackCrystalControl() : base()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("SalePackCrystal");
            this.buyButton = this.getChildByName("Buy");
            this.closeButton = this.getChildByName("Cancel");
        }

        public void show(PriceListNew.Position p)
        {
            base.show();
            this.p = p;

            update();
            
            ControlCollection.setOnClick(this.closeButton, new ICloseClick(this, new IRemoveFromPromoNotificationQueueClick(true)));
        }

        public override void hide()
        {
            base.hide();
        }

        public static void fillPackWithCrystal(Control control, UnityEngine.GameObject pack, List<PremiumItem.AwardItem> awards, PriceListNew.Position p)
        {
            // Количество кристаллов
            UILabel packCrystalCnt = ControlCollection.getControlChildByName(pack, "CrystalCnt").GetComponent<UILabel>();

            // Copying keeps the removal below from changing the award list stored in
            // GameState.dicPremiumItems.
            awards = new List<PremiumItem.AwardItem>(awards);
            foreach (PremiumItem.AwardItem item in awards)
            {
                // Only the first "gold" award is moved to CrystalCnt; without one, that label
                // keeps its old text.
                if (item.awardItemType.Equals("gold"))
                {
                    packCrystalCnt.text = item.count.ToString();
                    awards.Remove(item);
                    // break is required because removing from a list during foreach makes the next
                    // iteration throw.
                    break;
                }
            }

            // fillPack runs first because it binds Buy and writes the prices, which the block
            // below overwrites.
            fillPack(control, pack, awards, p);

            // Кнопка покупки
            if (p != null)
            {
                UnityEngine.GameObject packBuyButton = ControlCollection.getControlChildByName(pack, "Buy");
                // The quantity bought is the base plus the added quantity from the position.
                ControlCollection.setOnClick(packBuyButton, new ICloseClick(control, new IBuyForRealClick(p.currentArticul, p.marketSkuName, (p.skuBaseQuantity + p.skuAddQuantity), p.Price, p.UEPrice, p.CurPrice), new IRemoveFromPromoNotificationQueueClick(true), true));

                UILabel packOldPrice = ControlCollection.getControlChildByName(pack, "OldPrice").GetComponent<UILabel>();
                UILabel packNewPrice = ControlCollection.getControlChildByName(pack, "NewPrice").GetComponent<UILabel>();

                packOldPrice.text = "$" + p.skuOldPrice;
                packNewPrice.text = p.Price;
            }
        }
        public override void update()
        {
            // base.update() is SalePackControl.update, which first fills the pack with the full
            // list, gold included; this second fill then overwrites all slots, button and prices.
            base.update();
            int superPackCrystalId = p.skuPremiumItemId;
            fillPackWithCrystal(this, cntrl, GameState.dicPremiumItems[superPackCrystalId].awards, p);
        }
    }
}
