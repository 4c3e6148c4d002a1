/*
 * Runs a screen for sending resources from GameState.currentCity to GameState.targetCity, in one
 * of two modes chosen by the caller of show: to the citadel, where only food can be sent at a
 * fixed 10% tax, or to another city, where five resources can be sent at a tax read from the
 * armory. The constructor looks up every widget by name once. show resets the labels and
 * scrollbars, stores the mode and installs a scroll handler for each card, then calls update.
 * update rebuilds the per-resource limits in selectedResource and rebinds the send button.
 * changeCount turns one card's scrollbar fraction into an amount, then recomputes free carriage
 * space, the tax and the carriages needed.
 */
using System;
using System.Collections.Generic;
using feudals2;
using UnityEngine;

namespace feudals2
{
	internal class SendResourcesControl : Control
	{
		/// <summary>
		/// Mode values passed to show and kept in type. With any other value, tax keeps its
		/// previous value, the tax label is left unchanged and initSelectedCount adds no entries.
		/// </summary>
		public const int SEND_TO_CITADEL = 1;
		public const int SEND_TO_OTHER_CITY = 2;
		private GameObject header;
		/// <summary>
		/// Read by the switches in show, update and initSelectedCount.
		/// </summary>
		public int type;
		private GameObject footer;
		private GameObject foodCard;
		private GameObject stoneCard;
		private GameObject woodCard;
		private GameObject ironCard;
		private GameObject silverCard;
		private GameObject bloodCard;
		private GameObject grayArea;
		private UIScrollbarLabel foodScrollLabel;
		private UIScrollbarLabel stoneScrollLabel;
		private UIScrollbarLabel woodScrollLabel;
		private UIScrollbarLabel ironScrollLabel;
		private UIScrollbarLabel silverScrollLabel;
		private UIScrollbarLabel bloodScrollLabel;

		/// <summary>
		/// Shows carriages needed over carriages the city has.
		/// </summary>
		private UILabel carriage;

		private UILabel maxFood;
		private UILabel maxStone;
		private UILabel maxWood;
		private UILabel maxIron;
		private UILabel maxSilver;
		private UILabel maxBlood;
		public UILabel chosenFood;
		public UILabel chosenStone;
		public UILabel chosenWood;
		public UILabel chosenIron;
		public UILabel chosenSilver;
		public UILabel chosenBlood;
		public UILabel foodTax;
		public UILabel stoneTax;
		public UILabel woodTax;
		public UILabel ironTax;
		public UILabel silverTax;
		public UILabel bloodTax;
		public UILabel taxLabel;
		private GameObject sendButt;
		private UILabel time;
		private UILabel recipient;

		/// <summary>
		/// Fraction of each chosen amount shown as tax: 0.1 toward the citadel, the armory's
		/// specific2 toward another city.
		/// </summary>
		private float tax;

		/// <summary>
		/// Keyed by ResourceType constants and refilled on every update. changeCount reads it with
		/// the indexer, so an entry must exist for the card's type, or a KeyNotFoundException is
		/// thrown.
		/// </summary>
		private Dictionary<int,SelectedResourceElement> selectedResource = new Dictionary<int, SelectedResourceElement>() ;

		public SendResourcesControl ()
		{
			// cntrl is resolved first, because time and footer below are searched for under it.
			cntrl = ControlCollection.getInstance ().getNamedGO ("SendRes");
			header = ControlCollection.getInstance ().getNamedGO ("Header2");
			time = ControlCollection.getControlChildByName (cntrl, "TravelTime").GetComponent<UILabel> ();
			foodCard = getChildByName ("FoodCard");
			stoneCard = getChildByName ("StoneCard");
			woodCard = getChildByName ("WoodCard");
			ironCard = getChildByName ("IronCard");
			silverCard = getChildByName ("SilverCard");
			bloodCard = getChildByName ("BloodCard");
			grayArea = getChildByName ("GrayArea");
			carriage = getChildByName ("Carriage").GetComponent<UILabel> ();
			sendButt = getChildByName ("Button");
			recipient = getChildByName ("Recipient").GetComponent<UILabel> ();
			
			foodScrollLabel = ControlCollection.getControlChildByName (foodCard, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			stoneScrollLabel = ControlCollection.getControlChildByName (stoneCard, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			woodScrollLabel = ControlCollection.getControlChildByName (woodCard, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			ironScrollLabel = ControlCollection.getControlChildByName (ironCard, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			silverScrollLabel = ControlCollection.getControlChildByName (silverCard, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			bloodScrollLabel = ControlCollection.getControlChildByName (bloodCard, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			
			maxFood = ControlCollection.getControlChildByName (foodCard, "FullCount").GetComponent<UILabel> ();
			maxStone = ControlCollection.getControlChildByName (stoneCard, "FullCount").GetComponent<UILabel> ();
			maxWood = ControlCollection.getControlChildByName (woodCard, "FullCount").GetComponent<UILabel> ();
			maxIron = ControlCollection.getControlChildByName (ironCard, "FullCount").GetComponent<UILabel> ();
			maxSilver = ControlCollection.getControlChildByName (silverCard, "FullCount").GetComponent<UILabel> ();
			maxBlood = ControlCollection.getControlChildByName (bloodCard, "FullCount").GetComponent<UILabel> ();
			
			chosenFood = ControlCollection.getControlChildByName (foodCard, "ChosenCount").GetComponent<UILabel> ();
			chosenStone = ControlCollection.getControlChildByName (stoneCard, "ChosenCount").GetComponent<UILabel> ();
			chosenWood = ControlCollection.getControlChildByName (woodCard, "ChosenCount").GetComponent<UILabel> ();
			chosenIron = ControlCollection.getControlChildByName (ironCard, "ChosenCount").GetComponent<UILabel> ();
			chosenSilver = ControlCollection.getControlChildByName (silverCard, "ChosenCount").GetComponent<UILabel> ();
			chosenBlood = ControlCollection.getControlChildByName (bloodCard, "ChosenCount").GetComponent<UILabel> ();
			
			foodTax = getChildByName ("FoodTax").GetComponent<UILabel> ();
			stoneTax = getChildByName ("StoneTax").GetComponent<UILabel> ();
			woodTax = getChildByName ("WoodTax").GetComponent<UILabel> ();
			ironTax = getChildByName ("IronTax").GetComponent<UILabel> ();
			silverTax = getChildByName ("SilverTax").GetComponent<UILabel> ();
			bloodTax = getChildByName ("BloodTax").GetComponent<UILabel> ();
			taxLabel = getChildByName ("Tax").GetComponent<UILabel> ();
			footer = ControlCollection.getControlChildByName (cntrl, "Footer");
			// Places the footer at the bottom of the screen, offset by the control's own local y.
			CommonHelper.moveBottomScreen (footer, cntrl.transform.localPosition.y);
		}

		private void setHeader ()
		{
			ControlHelper.selectBackCloseButton (header, this);
			// Two header tabs: manual sending has no click handler, while the contract tab opens
			// the small assistant window with a "coming soon" message and an OK button that closes
			// it.
			ControlHelper.setHeader (header, TextConstants.SENDING_RESOURCES (), new string[]{TextConstants.SENDING_MANUALLY(),TextConstants.DELIVERY_CONTRACT()},
                             new IClick[]{null,new IOpenAssistantSmallClick(TextConstants.CONTRACT_COME_SOON(), TextConstants.OK(), new ICloseClick(ControlCollection.getInstance().getNamedControl("AssistantSmallWindow"),false))});
			ControlHelper.selectHeader (header, 1);
		}

		public void show (IClick myClick, IClick parentClick, int type)
		{
			// Other controls are hidden before this one is shown, so only this screen and its
			// header stay visible.
			ControlHelper.hideAllControls ();
			this.type = type;
			base.show (myClick, parentClick);
			NGUITools.SetActive (header, true);
			setHeader ();
			// The armory is looked up in both modes, but its building info is read only in the
			// other-city branch.
			ObjectPosition ap = CommonHelper.getBuildingInCityByType (BuildingType.ARMORY);
			switch( type ) {
			// Only the food card's foreground collider takes input, so the other cards cannot be
			// dragged; the gray area is shown in this mode only.
			case SEND_TO_CITADEL:
				NGUITools.SetActive (grayArea, true);
				ControlCollection.getControlChildByName (foodCard, "Foreground").GetComponent<BoxCollider> ().enabled = true;
				ControlCollection.getControlChildByName (stoneCard, "Foreground").GetComponent<BoxCollider> ().enabled = false;
				ControlCollection.getControlChildByName (woodCard, "Foreground").GetComponent<BoxCollider> ().enabled = false;
				ControlCollection.getControlChildByName (ironCard, "Foreground").GetComponent<BoxCollider> ().enabled = false;
				ControlCollection.getControlChildByName (silverCard, "Foreground").GetComponent<BoxCollider> ().enabled = false;
				ControlCollection.getControlChildByName (bloodCard, "Foreground").GetComponent<BoxCollider> ().enabled = false;
				tax = 0.1f;
				break;
			case SEND_TO_OTHER_CITY:
				NGUITools.SetActive (grayArea, false);
				ControlCollection.getControlChildByName (foodCard, "Foreground").GetComponent<BoxCollider> ().enabled = true;
				ControlCollection.getControlChildByName (stoneCard, "Foreground").GetComponent<BoxCollider> ().enabled = true;
				ControlCollection.getControlChildByName (woodCard, "Foreground").GetComponent<BoxCollider> ().enabled = true;
				ControlCollection.getControlChildByName (ironCard, "Foreground").GetComponent<BoxCollider> ().enabled = true;
				ControlCollection.getControlChildByName (silverCard, "Foreground").GetComponent<BoxCollider> ().enabled = true;
				// Blood stays disabled even toward another city; its maximum is also zero in
				// initSelectedCount.
				ControlCollection.getControlChildByName (bloodCard, "Foreground").GetComponent<BoxCollider> ().enabled = false;
				tax = ap.getBuildingInfo().specific2;
				break;
			}
			// New handlers are made on every show, each holding this control and its own card.
			foodScrollLabel.setOnChangeScrollBar (new IChangeSendResScrollBar (this,foodCard));
			stoneScrollLabel.setOnChangeScrollBar (new IChangeSendResScrollBar (this,stoneCard));
			woodScrollLabel.setOnChangeScrollBar (new IChangeSendResScrollBar (this,woodCard));
			ironScrollLabel.setOnChangeScrollBar (new IChangeSendResScrollBar (this,ironCard));
			silverScrollLabel.setOnChangeScrollBar (new IChangeSendResScrollBar (this,silverCard));
			bloodScrollLabel.setOnChangeScrollBar (new IChangeSendResScrollBar (this,bloodCard));

			// Tax, chosen counts and scrollbar positions are zeroed so a previous selection does
			// not carry over into a new session.
			foodTax.text = "0";
			stoneTax.text = "0";
			woodTax.text = "0";
			ironTax.text = "0";
			silverTax.text = "0";
			bloodTax.text = "0";
			
			chosenFood.text = "0";
			chosenStone.text = "0";
			chosenWood.text = "0";
			chosenIron.text = "0";
			chosenSilver.text = "0";
			chosenBlood.text = "0";

			foodCard.GetComponent<UIScrollBar>().value = 0;
			stoneCard.GetComponent<UIScrollBar>().value = 0;
			woodCard.GetComponent<UIScrollBar>().value = 0;
			ironCard.GetComponent<UIScrollBar>().value = 0;
			silverCard.GetComponent<UIScrollBar>().value = 0;
			bloodCard.GetComponent<UIScrollBar>().value = 0;

			// Starts at zero carriages needed out of the city's total.
			carriage.text = "0 / " + GameState.currentCity.carriage;

			update ();
		}

		public override void hide ()
		{
			base.hide ();
			NGUITools.SetActive (header,false);
		}

		public override void update ()
		{
			base.update ();
			// The back/close button and recipient are refreshed on each update because the target
			// city can change between calls.
			ControlHelper.selectBackCloseButton (header, this);
			recipient.text = GameState.targetCity.name + " (" + GameState.targetCity.cellCoordinates.x + ":" +
					GameState.targetCity.cellCoordinates.y + ")";
			// Rebuilding the limits here discards any counts chosen earlier in selectedResource.
			initSelectedCount ();
			int time_s = (int)CommonHelper.getWalkTimeBetweenCoords (GameState.currentCity.cellCoordinates, GameState.targetCity.cellCoordinates);
			// The walk time is an integer count of seconds and is multiplied by 1000 for
			// getTimeAsString; for example, 90 s is passed as 90000.
			time.text = string.Format("({0}: {1})", TextConstants.TRAVEL_TIME(), CommonHelper.getTimeAsString((time_s) * 1000));
			switch (type) {
			case SEND_TO_CITADEL:
				// Hard-coded to match the 0.1 tax set in show.
				taxLabel.text = "10%:";
				break;
			case SEND_TO_OTHER_CITY:
				// Percent is tax times 100, rounded; for example, a tax of 0.15 shows as "15%:".
				taxLabel.text = Math.Round (tax*100) + "%:";
				break;
			}
			// The send button closes this control and runs the send click; it is rebound on every
			// update.
			ControlCollection.setOnClick (sendButt, new ICloseClick (this, new ISendResourcesClick (this)));
		}

		/// <summary>
		/// Each resource's maximum is the smaller of what all carriages can carry together and what
		/// the city stores. For example, with 3 carriages of 500 capacity and 900 stored food,
		/// capacity is 1500 and the maximum is 900; with 2000 stored food, the maximum is 1500.
		/// </summary>
		private void initSelectedCount ()
		{
			selectedResource.Clear ();
			switch (type) {
			case SEND_TO_CITADEL:
				int curMaxCount;
				// Same minimum as in the other-city branch, written as an if/else.
				if (GameState.currentCity.StoredFood > GameState.currentCity.carriage * GameState.currentCity.CarriageCapacity ) {
					curMaxCount = GameState.currentCity.carriage * GameState.currentCity.CarriageCapacity;
				} else {
					curMaxCount = GameState.currentCity.StoredFood;
				}
				SelectedResourceElement sre = new SelectedResourceElement (ResourceType.FOOD, curMaxCount);
				maxFood.text = curMaxCount.ToString();
				selectedResource.Add (ResourceType.FOOD, sre);
				// Toward the citadel, every resource except food gets a zero maximum.
				sre = new SelectedResourceElement (ResourceType.STONE, 0);
				maxStone.text = "0";
				selectedResource.Add (ResourceType.STONE, sre);
				sre = new SelectedResourceElement (ResourceType.WOOD, 0);
				maxWood.text = "0";
				selectedResource.Add (ResourceType.WOOD, sre);
				sre = new SelectedResourceElement (ResourceType.IRON, 0);
				maxIron.text = "0";
				selectedResource.Add (ResourceType.IRON, sre);
				sre = new SelectedResourceElement (ResourceType.SILVER, 0);
				maxSilver.text = "0";
				selectedResource.Add (ResourceType.SILVER, sre);
				sre = new SelectedResourceElement (ResourceType.BLOOD, 0);
				maxBlood.text = "0";
				selectedResource.Add (ResourceType.BLOOD, sre);
				break;
			case SEND_TO_OTHER_CITY:
				int carryingCapacity = GameState.currentCity.carriage * GameState.currentCity.CarriageCapacity;
				int cityCurRes;
				cityCurRes = GameState.currentCity.StoredFood;
				int maxCount = System.Math.Min(carryingCapacity , cityCurRes);
				sre = new SelectedResourceElement (ResourceType.FOOD, maxCount);
				selectedResource.Add (ResourceType.FOOD, sre);
				maxFood.text = maxCount.ToString();
				cityCurRes = GameState.currentCity.StoredStone;
				maxCount = System.Math.Min (carryingCapacity, cityCurRes);
				sre = new SelectedResourceElement (ResourceType.STONE, maxCount);
				selectedResource.Add (ResourceType.STONE, sre);
				maxStone.text = maxCount.ToString();
				cityCurRes = GameState.currentCity.StoredWood;
				maxCount = System.Math.Min (carryingCapacity, cityCurRes);
				sre = new SelectedResourceElement (ResourceType.WOOD, maxCount);
				selectedResource.Add (ResourceType.WOOD, sre);
				maxWood.text = maxCount.ToString();
				cityCurRes = GameState.currentCity.StoredIron;
				maxCount = System.Math.Min (carryingCapacity, cityCurRes);
				sre = new SelectedResourceElement (ResourceType.IRON, maxCount);
				selectedResource.Add (ResourceType.IRON, sre);
				maxIron.text = maxCount.ToString();
				cityCurRes = GameState.currentCity.StoredSilver;
				maxCount = System.Math.Min( carryingCapacity, cityCurRes);
				sre = new SelectedResourceElement (ResourceType.SILVER, maxCount);
				selectedResource.Add (ResourceType.SILVER,sre ); 
				maxSilver.text = maxCount.ToString();
				cityCurRes = GameState.currentCity.StoredEssence;
				// Blood's maximum is zero in this mode too, whatever essence is stored.
				maxCount = 0;
				sre = new SelectedResourceElement (ResourceType.BLOOD, maxCount);
				selectedResource.Add (ResourceType.BLOOD, sre);
				maxBlood.text = maxCount.ToString();
				break;
			}
		}
		
		public void changeCount (GameObject card)
		{
			// Maps the card's object name to a resource type and its tax label. The card must be
			// one of the six cards, or type stays 0 and lbl stays null.
			int type  = 0;
			UILabel lbl = null;
			if (card.name == "FoodCard") {
				type = ResourceType.FOOD;
				lbl = foodTax;
			}
			else if (card.name == "StoneCard") {
				type = ResourceType.STONE;
				lbl = stoneTax;
			}
			else if (card.name == "WoodCard") {
				type = ResourceType.WOOD;
				lbl = woodTax;
			}
			else if (card.name == "IronCard") {
				type = ResourceType.IRON;
				lbl = ironTax;
			}
			else if (card.name == "SilverCard") {
				type = ResourceType.SILVER;
				lbl = silverTax;
			}
			else if (card.name == "BloodCard") {
				type = ResourceType.BLOOD;
				lbl = bloodTax;
			}

			SelectedResourceElement sre = selectedResource [type];
			UIScrollbarLabel usl = ControlCollection.getControlChildByName (card, "ScrollValue").GetComponent<UIScrollbarLabel> ();
			UILabel chosen = ControlCollection.getControlChildByName (card, "ChosenCount").GetComponent<UILabel> ();
			// The scrollbar text is treated as a fraction of the current maximum; for example, 0.5
			// of a 900 maximum gives 450.
			float curVal = float.Parse (usl.text);
			sre.curCount = (int)Math.Round (sre.maxCount * curVal);
			int curCarriage = carriagesRequired ();
			// Free space is total carriage capacity minus the sum of the chosen counts; for
			// example, 1500 − 700 = 800.
			float resFreeSpace = GameState.currentCity.carriage * GameState.currentCity.CarriageCapacity - getResSumm ();
			// This resource's new maximum is its own count plus the free space, capped by the
			// city's stock. For example, 450 + 800 = 1250 is capped at 900 stored. The next scroll
			// change scales from this value.
			sre.maxCount = (int)Math.Min (resFreeSpace + sre.curCount, GameState.currentCity.getStoredResource (CommonConstants.items [type]));
			// Every maximum label except blood shows the shared free space, while only this
			// resource's stored maximum is changed.
			maxFood.text = resFreeSpace.ToString ();
			maxWood.text = resFreeSpace.ToString ();
			maxIron.text = resFreeSpace.ToString ();
			maxStone.text = resFreeSpace.ToString ();
			maxSilver.text = resFreeSpace.ToString ();
			chosen.text = sre.curCount.ToString ();
			// Tax is the chosen count times tax, rounded; for example, 450 × 0.1 = 45.
			lbl.text = ((int)Math.Round (sre.curCount * tax)).ToString ();
			// The send button shows only when the chosen total needs at least one carriage, that
			// is, when something is selected.
			if (curCarriage > 0)
				NGUITools.SetActive (sendButt, true);
			else
				NGUITools.SetActive (sendButt, false);
			carriage.text = curCarriage + " / " + GameState.currentCity.carriage;
		}

		/// <summary>
		/// Adds curCount over all entries, giving 0 when the dictionary is empty.
		/// </summary>
		private float getResSumm ()
		{
			float summ = 0;
			foreach ( SelectedResourceElement sre in selectedResource.Values) {
				summ += sre.curCount;
			}
			return summ;
		}

		private int carriagesRequired ()
		{
			int carriages = 0;
			// Rounds up, so any remainder needs a whole carriage; for example, 1201 / 500 = 2.402
			// gives 3.
			carriages = (int)Math.Ceiling(getResSumm()/GameState.currentCity.CarriageCapacity);
			return carriages;
		}

	}
}
