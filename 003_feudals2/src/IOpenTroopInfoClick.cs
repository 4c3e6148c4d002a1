/*
 * Opens troop details in the UnitInfo control, with a two-step behaviour when a shop card was
 * given. A click on a card for a different troop than the one selected in the UnitBuy shop only
 * selects it. A click on the troop already selected, or when nothing is selected, hides the shop
 * and opens the info view. Without a card the info view opens directly.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenTroopInfoClick : IClick
    {
        private GameObject card;
        /// <summary>
        /// header and headerTabNum keep their defaults of 1 and 10 unless a constructor passes
        /// them; the card constructor keeps both.
        /// </summary>
        private int header = 1;
        private int headerTabNum = 10;
        private IClick parentClick;
        private int showType;
        private TroopInfo troop;

        public IOpenTroopInfoClick(IClick parentClick, TroopInfo troop, GameObject card, int showType)
        {
            this.troop = troop;
            this.card = card;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenTroopInfoClick(IClick parentClick, TroopInfo troop, int header, int showType)
        {
            this.troop = troop;
            this.parentClick = parentClick;
            this.header = header;
            this.showType = showType;
        }

        public IOpenTroopInfoClick(IClick parentClick, TroopInfo troop, int header, int headerTabNum, int showType)
        {
            this.troop = troop;
            this.parentClick = parentClick;
            this.header = header;
            this.headerTabNum = headerTabNum;
            this.showType = showType;
        }

        public void onClick()
        {
            if (card != null)
            {
                var shop = (TroopShopControl) ControlCollection.getInstance().getNamedControl("UnitBuy");

                // The object casts make this a reference comparison, so a different TroopInfo
                // instance with equal data counts as another troop.
                if (shop.selectedTroop == null || (object)shop.selectedTroop == (object)troop)
                {
                    shop.hide();
                    var cntrl = (UnitInfoControl) ControlCollection.getInstance().getNamedControl("UnitInfo");
                    cntrl.show(this, parentClick, troop, header, headerTabNum, showType);
                }
                else
                {
                    // The shop's scroll slider is reset to 0 before the selection moves to the new
                    // card.
                    shop.scrollBar.GetComponent<UISlider>().value = 0;
                    shop.select(troop, card);
                }
            }
            else
            {
                var cntrl = (UnitInfoControl) ControlCollection.getInstance().getNamedControl("UnitInfo");
                cntrl.show(this, parentClick, troop, header, headerTabNum, showType);
            }
        }
    }
}
