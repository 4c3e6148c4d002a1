/*
 * Shows a confirm dialog for moving the current city with a premium item, either to given
 * coordinates or to random ones. show stores the item id and packed coordinates, opens the window
 * and calls update. update fills the text and icon and sets both buttons: OK teleports when the
 * user holds the item, otherwise it opens the premium shop.
 */
using UnityEngine;

namespace feudals2
{
	class TeleportControl : Control
	{
		private int cityId;
		private int premId;
		/// <summary>
		/// Packed map position, turned into x:y by CommonHelper.coordsToPoint; -1 selects a random
		/// destination.
		/// </summary>
		private long coords;
		
		private GameObject cancelBtn;
		private GameObject okBtn;
				
		private UILabel text;
		private UILabel thereIs;
		private UILabel rollName;
		private GameObject icon;
		
		public TeleportControl() : base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("Teleport");
			cancelBtn = ControlCollection.getControlChildByName(cntrl, "Cancel");
			okBtn = ControlCollection.getControlChildByName(cntrl, "Ok");

			text = ControlCollection.getControlChildByName(cntrl, "Text").GetComponent<UILabel>();
			thereIs = ControlCollection.getControlChildByName(cntrl, "ThereIs").GetComponent<UILabel>();
			rollName = ControlCollection.getControlChildByName(cntrl, "RollName").GetComponent<UILabel>();
			icon = ControlCollection.getControlChildByName(cntrl, "Icon");
		}
		
		public void show(int premId, long coords)
		{			
			this.premId = premId;
			this.coords = coords;
			base.show();
			update();
		}

		public override void hide ()
		{
			base.hide ();
		}

		public override void update ()
		{
			// If premId is not in dicPremiumItems, nothing is updated, and the labels and button
			// clicks keep whatever they held before.
			PremiumItem item = null;  
			if (GameState.dicPremiumItems.ContainsKey(premId))
			{
				item = GameState.dicPremiumItems[premId];
			}
			
			if (item != null)
			{
				string targetLabelgo = string.Empty;
				// The two branches pass different flags to the cancel button's ICloseClick.
				if (coords == -1)
				{
					// random
					targetLabelgo = TextConstants.RANDOM_COORDS();
					ControlCollection.setOnClick(cancelBtn, new ICloseClick(this, true));
				}
				else
				{
					Vector3 v = CommonHelper.coordsToPoint(coords);
					targetLabelgo = TextConstants.COORDINATES() + " (" + v.x + ":" + v.y + ")";
					ControlCollection.setOnClick(cancelBtn, new ICloseClick(this, false));
				}
					
				text.text = string.Format(TextConstants.CITY_TELEPORT(), GameState.currentCity.name, targetLabelgo, item.name);
				rollName.text = item.name;
				ControlCollection.setControlImage(icon, item.icon);
				
				// check if enough premium items
				
				UserPremiumItem up = GameState.currentUser.getUserPremiumItemById(item.id);
				
				UILabel okLabel = ControlCollection.getControlChildByName(okBtn, "OkLabel").GetComponent<UILabel>();
				
				// A null user record counts as owning none, so the count shows 0 and the OK button
				// becomes Buy.
				if (up != null)
				{
					thereIs.text = string.Format(TextConstants.PREMIUM_ITEMS_COUNT(), up.count);
					okLabel.text = TextConstants.MOVE();
					ControlCollection.setOnClick(okBtn, new ICloseClick(this, new ITeleportClick(premId, coords), false));
				}
				else
				{
					thereIs.text = string.Format(TextConstants.PREMIUM_ITEMS_COUNT(), 0);
					okLabel.text = TextConstants.BUY();
					ControlCollection.setOnClick(okBtn, new ICloseClick(this, new IOpenPremiumClick(null, 2, false, 10), false));
				}
			}
		}


	}
}
