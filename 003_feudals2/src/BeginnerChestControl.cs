/*
 * Shows the awards of one premium item as a chest. show() stores the item id before update() so
 * that fillPackWithCrystal reads that item's awards, and the Take button closes the window and
 * uses the item in the user's main city.
 */
using UnityEngine;

namespace feudals2 {
	public class BeginnerChestControl : SalePackCrystalControl {
        private int premId;
        private GameObject takeButton;
		private UILabel itemName;

		public BeginnerChestControl () {
			cntrl = ControlCollection.getInstance().getNamedGO("BeginnerChest");
            takeButton = getChildByName("Take");
            itemName = getChildByName("ItemName").GetComponent<UILabel>();
        }

        public void show(int premId) {
            base.show();
            this.premId = premId;
            update();
            itemName.text = "\uE06D" + GameState.dicPremiumItems[premId].name + "\uE06E";
            ControlCollection.setOnClick(takeButton, new ICloseClick(this, new IUsePremiumItem(premId, GameState.currentUser.mainCityId), false));
        }

        public override void hide() {
            base.hide();
        }

        public override void update() {
            fillPackWithCrystal(this, cntrl, GameState.dicPremiumItems[premId].awards, null);
        }
    }
}
