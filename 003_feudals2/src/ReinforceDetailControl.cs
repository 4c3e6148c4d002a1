/*
 * Shows one reinforcement group in detail: a head with the other player's name, clan, avatar and
 * grand totals, and one card per army listing its troops. show stores the mode and the list, then
 * update rebuilds the slider. Each createCard call adds its army's upkeep and defence to allUpkeep
 * and allDefence, so update writes the head totals only after every card is made. Mode 2 shows the
 * city where each army is stationed, and mode 1 shows the army's home city. Return buttons send
 * army ids: all of them from the head, one from each card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2 {
	public class ReinforceDetailControl : Control {
		private GameObject baseCard;
		private GameObject baseCard2;
		private GameObject closeButton;
		
		private GameObject head;
		private GameObject returnBtn;
		private GameObject troopCard; 
		
		/// <summary>
		/// Armies to show; every entry gets a card.
		/// </summary>
		private List<Army> reinforce;
		private int viewMode;
		private GameObject userAvatar;
		private UILabel userName;
		private UILabel userClan;
		private UILabel from;
		private UILabel allDefenceLabel;
		private UILabel allUpkeepLabel;
					
		private GameObject scrollViewObj;
		private UIScrollView scrollView;
		private UIApexSlider apexSlider;
		
		private GameObject list;
		private GameObject footer;
		/// <summary>
		/// Running totals that update resets at its start and createCard adds to.
		/// </summary>
		private int allDefence;
		private int allUpkeep;
		
		public ReinforceDetailControl() {
			cntrl = ControlCollection.getInstance().getNamedGO("ReinforcesDetail");
			
			head = ControlCollection.getControlChildByName(cntrl, "Head"); 
			returnBtn = ControlCollection.getControlChildByName(head, "Return");
			troopCard = ControlCollection.getControlChildByName(cntrl, "TroopCard");
			userAvatar = ControlCollection.getControlChildByName(cntrl, "UserAvatar");
			userName = ControlCollection.getControlChildByName(head, "UserName").GetComponent<UILabel>();
			userClan = ControlCollection.getControlChildByName(head, "UserClan").GetComponent<UILabel>();
			from = ControlCollection.getControlChildByName(head, "From").GetComponent<UILabel>();
			allDefenceLabel = ControlCollection.getControlChildByName(head, "Defence").GetComponent<UILabel>();
			allUpkeepLabel = ControlCollection.getControlChildByName(head, "Upkeep").GetComponent<UILabel>();
			closeButton = ControlCollection.getControlChildByName(head, "Close");
			
			baseCard = ControlCollection.getControlChildByName(cntrl, "ReinforceCard");
			baseCard2 = ControlCollection.getControlChildByName(cntrl, "ReinforceCard2");
			
			scrollViewObj = ControlCollection.getControlChildByName(cntrl, "ScrollView");
			scrollView = scrollViewObj.GetComponent<UIScrollView>();
			apexSlider = scrollViewObj.GetComponent<UIApexSlider>();
			
			list = ControlCollection.getControlChildByName(cntrl, "List");
			footer = ControlCollection.getControlChildByName(cntrl, "Footer"); 
		}
		
		/// <summary>
		/// Both fields must be set before update reads them.
		/// </summary>
		public void show(int viewMode, List<Army> reinforce) {
            this.reinforce = reinforce;
			this.viewMode = viewMode;
            base.show();
			update();
		}
		
        public void update() {
			bool haveNames = false;
			allDefence = 0;
			allUpkeep = 0;
			apexSlider.init();
			apexSlider.clear();
			scrollView.ResetPosition();
			// The close button closes this control, passing false.
			ControlCollection.setOnClick(closeButton, new ICloseClick(this, false));
			List<int> ids = new List<int>();
            foreach (var singleArmy in reinforce) {
				ids.Add(singleArmy.id);
				// Head text comes from the first army only.
				if (viewMode == 2) {
					if (!haveNames) {
						userName.text = singleArmy.stationedCityUserName;
						userClan.text = singleArmy.stationedUserClanName;
		                ControlCollection.setControlImage(userAvatar, GameState.avatarList[singleArmy.stationedCityUserAvatar]);
						from.text = TextConstants.AT_USER2();
		                haveNames = true;
					}
		        } else if (viewMode == 1) {
					if (!haveNames) {
						userName.text = singleArmy.homeCityUserName;
						userClan.text = singleArmy.homeUserClanName;
		                ControlCollection.setControlImage(userAvatar, GameState.avatarList[singleArmy.avatar]);
			            from.text = "From user";
		                haveNames = true;
					}
				}
			    // Every army gets a card whatever the mode; only modes 1 and 2 fill the head text.
			    apexSlider.addBlock(createCard(singleArmy), "card");
			}

			// With more than two armies the List object is shown and the footer moves to y -925;
			// otherwise the list is hidden and the footer sits at y -357.
			if (reinforce.Count > 2) {	
				NGUITools.SetActive(list, true); 
				footer.transform.localPosition = new Vector3(-3, -925);
			} else {
				NGUITools.SetActive(list, false);
				footer.transform.localPosition = new Vector3(-3, -357);
			}    			
			
			ControlCollection.setOnClick(returnBtn, new IArmyReturnClick(ids, returnBtn));
			allDefenceLabel.text = TextConstants.DEFENCE_COLON() + " " + allDefence;
			allUpkeepLabel.text = TextConstants.UPKEEP_COLON() + " " + allUpkeep;
		}
		
		/// <summary>
		/// Picks a card template by how many grid lines the troops need. Example: 7 troops with
		/// maxPerLine 4 give ceil(7/4) = 2 lines, so baseCard2 is used; 4 troops give 1 line and
		/// keep baseCard.
		/// </summary>
		private GameObject createCard(Army army) {
			int troopsCount = army.troops.Count;
			
			GameObject cardGo = UnityEngine.Object.Instantiate(baseCard) as GameObject;
			GameObject grid = ControlCollection.getControlChildByName(cardGo, "Grid");
			int curLines = (int)Math.Ceiling((double)troopsCount / (double)grid.GetComponent<UIGrid>().maxPerLine);
			if (curLines > 1) {
				cardGo = UnityEngine.Object.Instantiate(baseCard2) as GameObject;
				grid = ControlCollection.getControlChildByName(cardGo, "Grid");
			}
			GameObject toCityTexture = ControlCollection.getControlChildByName(cardGo, "CityCardImg"); 
			UILabel toCityName = ControlCollection.getControlChildByName(cardGo, "CityCardName").GetComponent<UILabel>();
			UILabel toCityCoords = ControlCollection.getControlChildByName(cardGo, "CityCardCoords").GetComponent<UILabel>();
			UILabel allUpkeepLabel = ControlCollection.getControlChildByName(cardGo, "Upkeep").GetComponent<UILabel>();
			UILabel allDefenceLabel = ControlCollection.getControlChildByName(cardGo, "Defence").GetComponent<UILabel>();
			GameObject returnButton = ControlCollection.getControlChildByName(cardGo, "ReturnButton");
			
			List<int> ids = new List<int>();
			ids.Add(army.id);
			
			ControlCollection.setOnClick(returnButton, new IArmyReturnClick(ids, returnButton));
			if (viewMode == 2) {
				toCityName.text = army.stationedCityName;
				// Converts the stored coordinates to a point and shows it as (x:y).
				Vector3 coord = CommonHelper.coordsToPoint(army.stationedCityCoord);
				toCityCoords.text = "(" + coord.x + ":" + coord.y + ")"; 
			} else if (viewMode == 1) {
				toCityName.text = army.homeCityName;
				Vector3 coord = CommonHelper.coordsToPoint(army.homeCityCoord);
				toCityCoords.text = "(" + coord.x + ":" + coord.y + ")"; 
			}
			int cardAllUpkeep = 0;			
			int cardAllDefence = 0;			
			foreach (var troop in army.troops) {
			    cardAllUpkeep += troop.troopInfo.upkeep * troop.count;
				cardAllDefence += (troop.troopInfo.defenceInfantry + troop.troopInfo.defenceCavalry + troop.troopInfo.defenceMage) * troop.count;
				// Troop cards keep their own transform under the grid; Reposition lays them all
				// out once every card is added.
				NGUITools.AddChildWithoutTransform(grid, createTroopCard(troop));
			}
			NGUITools.SetActive(grid, true);
			grid.GetComponent<UIGrid>().Reposition();   
			
			// Adds this army's figures to the head totals; the card's own labels show only this
			// army.
			allUpkeep += cardAllUpkeep;
			allDefence += cardAllDefence;
			allUpkeepLabel.text = TextConstants.UPKEEP_COLON() + " " + cardAllUpkeep;
			allDefenceLabel.text = TextConstants.DEFENCE_COLON() + " " + cardAllDefence;
			
			
			return cardGo;
		}
		
		/// <summary>
		/// Copies the troop template and sets its image, name and count from the troop.
		/// </summary>
		private GameObject createTroopCard(Troop troop) {
			GameObject troopCardGo = UnityEngine.Object.Instantiate(troopCard) as GameObject;
			UILabel troopName = ControlCollection.getControlChildByName(troopCardGo, "TroopName").GetComponent<UILabel>();
			UILabel count = ControlCollection.getControlChildByName(troopCardGo, "TroopCount").GetComponent<UILabel>();
			ControlCollection.setControlImage(troopCardGo, troop.troopInfo.image);
			troopName.text = troop.troopInfo.name;
			count.text = troop.count.ToString();
			return troopCardGo;
		}		
	}
}
