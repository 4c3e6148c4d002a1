/*
 * Builds the citadel army screen: reinforcement armies stationed in the clan hall, a merged count
 * per troop type, a send button and upkeep and attack totals. show hides the sibling citadel tabs,
 * sets the tab header and calls PostHelper.getCityReinforce. update rebuilds the list from
 * GameState.reinforce in three steps: it makes unit cards, wraps each army's cards into one army
 * panel, then adds the slider blocks in a fixed order. The running totals and the armyCards map
 * are fields that are reset at the start of each update. With no reinforcements, only the send
 * panel is added.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{
	class ClanHallArmyControl: AnimatedControlWithHeader
	{
		private UIScrollView scrollView;
		private UIApexSlider slider;
		
		private GameObject titlePrefab;
		private GameObject upkeepPrefab;
		private GameObject armyPrefab;
		/// <summary>
		/// Used instead of armyPrefab when an army has more than five troop cards; unitsPrefab2
		/// plays the same role for the merged units panel.
		/// </summary>
		private GameObject armyPrefab2;
		private GameObject armyUnitPrefab;
		private GameObject unitsPrefab;
		private GameObject unitsPrefab2;
		private GameObject unitPrefab;
		private GameObject sendPrefab;
		
		/// <summary>
		/// Totals over all armies, summed in update and passed to the upkeep panel; both are zeroed
		/// at the start of each update.
		/// </summary>
		private int sumUpkeep;
		private int sumPower;
		/// <summary>
		/// Maps a troop type id to its total across all armies, e.g. 10 of type 7 in one army and 5
		/// in another give 7 → 15.
		/// </summary>
		private Dictionary<int, int> allTroopsCount = new Dictionary<int, int>();
		// for update
		private Dictionary<int, GameObject> armyCards = new Dictionary<int, GameObject>();
		
		/// <summary>
		/// Looks up the window, the shared Header4 and every template child by name once; each card
		/// made later is an Instantiate copy of one of these.
		/// </summary>
		public ClanHallArmyControl(): base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanHallArmy");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			GameObject scrollGo = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = scrollGo.GetComponent<UIScrollView>();
			slider = scrollGo.GetComponent<UIApexSlider>();
			titlePrefab = getChildByName("Spacer");
			upkeepPrefab = getChildByName("UpkeepPanel");
			armyPrefab = getChildByName("ArmyPanel");
			armyPrefab2 = getChildByName("ArmyPanel2");
			armyUnitPrefab = getChildByName("ArmyUnitCard");
			unitsPrefab = getChildByName("UnitsPanel");
			unitsPrefab2 = getChildByName("UnitsPanel2");
			unitPrefab = getChildByName("UnitCard");
			sendPrefab = getChildByName("SendPanel");	
			
			CommonHelper.aspectRatioResizePanel(scrollGo.GetComponent<UIPanel>(), 2);
		}

		public void show(IClick myClick, IClick parentClick, int showType)
		{
			// base.update runs before the null check; without a citadel the method returns after
			// hide, so no header is set and no request is made.
			base.update();

			if (GameState.currentUser.clanHall == null)
			{
				this.hide();
				return;
			}

			
			// The three sibling citadel tabs are hidden before this one is shown, so only one tab
			// window is open at a time.
			AnimatedControlWithHeader control1 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("MinistryBuild");
			control1.hide(2);
			AnimatedControlWithHeader control2 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHall");
			control2.hide(2);
			AnimatedControlWithHeader control3 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallBonuses");
			control3.hide(2);
			base.show(myClick, parentClick, showType);
			this.setHeader();
			// Requests reinforcement data for the citadel by id; no cards are built here, because
			// update reads GameState.reinforce for that.
			PostHelper.getCityReinforce(GameState.currentUser.clanHall.id);
		}
		
		public override void update()
		{
			base.update();
			if (GameState.currentUser.clanHall == null)
			{
				Log.e("ClanHallArmyControl", "ClanHall is null");
				this.hide();
				return;
			}
			sumUpkeep = 0;
			sumPower = 0;
			// Only army panels are destroyed here, since they are the ones held in armyCards. The
			// map is cleared afterwards because Add below would throw on an army id that is still
			// present.
			foreach (GameObject go in armyCards.Values)
					GameObject.Destroy(go);
			allTroopsCount.Clear();
			armyCards.Clear();
			slider.init();
			slider.clear();
			if ((GameState.reinforce != null) && (GameState.reinforce.Count > 0))
			{
				City city = GameState.currentUser.clanHall;
				// create cards for each army
				foreach (Army army in GameState.reinforce)
				{
					List<GameObject> troopCards = new List<GameObject>();
					int armyUpkeep = 0; 
					int armyPower = 0; 
					// createUnitCard
					foreach (Troop troop in army.troops)
					{
						TroopInfo troopInfo = troop.troopInfo;
						GameObject troopCard = createArmyUnitCard(troop);
						troopCards.Add(troopCard);
						// Each army sum is count times the per-unit stat, e.g. 10 troops with
						// upkeep 3 and attack 5 add 30 upkeep and 50 power.
						armyUpkeep += troopInfo.upkeep * troop.count;
						armyPower += troopInfo.attack * troop.count;
						// Merges counts of the same troop type across armies into one entry for
						// the units panel.
						if (!allTroopsCount.ContainsKey(troopInfo.id))
							allTroopsCount[troopInfo.id] = troop.count;
						else
							allTroopsCount[troopInfo.id] += troop.count;
					}
					sumUpkeep += armyUpkeep;
					sumPower += armyPower;
					// create cards army
					GameObject armyPanel = createArmyPanel(army, troopCards, armyUpkeep);
					// Keyed by army id; Dictionary.Add throws if two reinforcement entries share
					// an id.
					armyCards.Add(army.id, armyPanel);
				}
				// create array cards
				// create title "Войска"
				slider.addBlock(createTitlePanel(TextConstants.ARMY_IN_CITADEL()), "UnitTitle");
				slider.addBlock(createUnitsPanel(allTroopsCount), "UnitsPanel");
				// create send panel
				slider.addBlock(createSendPanel(), "SendPanel");
				// create upkeep panel
				slider.addBlock(createUpkeepPanel(sumPower, sumUpkeep), "UpkeepPanel");
				// create title "Армия"
				slider.addBlock(createTitlePanel(TextConstants.ARMY_BELONGING()), "ArmyTitle");
				
				foreach (int key in armyCards.Keys)
					slider.addBlock(armyCards[key], "ArmyCard"+key);
			}
			else
				//добавляем кнопку отправки
				slider.addBlock(createSendPanel(), "SendPanel");
			// Returns the scroll view to its initial position after the content has been rebuilt.
			scrollView.ResetPosition();
		}
		
		private void setHeader()
		{
			// In each citadel tab, the null slot in headerAction is the tab itself, and the index
			// passed to selectHeader is one more than that slot's array index; here slot 1 is null
			// and selectHeader gets 2.
			ControlHelper.selectBackCloseButton(header, this);
			string[] headerText = {TextConstants.INFO(), TextConstants.ARMY(), TextConstants.MINISTRIES(), TextConstants.BONUSES()};
			int clanHallId = GameState.currentUser.clanHall.id;
			// 11 is the showType that ClanHallControl.show answers by hiding the sibling citadel
			// tabs.
			IClick[] headerAction = {new IOpenClanHallClick(parentClick, clanHallId, 11), null, new IOpenMinistryBuildClick(parentClick, 11), new IOpenClanHallBonusesClick(parentClick, 11)};
			ControlHelper.setHeader(header, TextConstants.CLAN_CITADEL(), headerText, headerAction);
			ControlHelper.selectHeader(header, 2);
		}

		private GameObject createTitlePanel(string text)
		{
			GameObject card = (GameObject)GameObject.Instantiate(titlePrefab);
			ControlCollection.getControlChildByName(card, "Text").GetComponent<UILabel>().text = text;
			NGUITools.SetActive(card, true);
			
			return card;
		}
		
		private GameObject createUpkeepPanel(int power, int upkeep)
		{
			GameObject card = (GameObject)GameObject.Instantiate(upkeepPrefab);
			// Power, the sum of attack times count, is written to the child named Defence.
			ControlCollection.getControlChildByName(card, "Defence").GetComponent<UILabel>().text = TextConstants.SUM_ATTACK() + ": " + power;
			ControlCollection.getControlChildByName(card, "Upkeep").GetComponent<UILabel>().text = TextConstants.UPKEEP() + ": " + upkeep;
			NGUITools.SetActive(card, true);
			
			return card;
		}
		
		private GameObject createArmyPanel(Army army, List<GameObject> unitCards, int armyUpkeep)
		{
			GameObject card;
			// Up to five unit cards use armyPrefab; six or more use armyPrefab2.
			if(unitCards.Count <= 5)
				card = (GameObject)GameObject.Instantiate(armyPrefab);
			else
				card = (GameObject)GameObject.Instantiate(armyPrefab2);
			
			GameObject ava = ControlCollection.getControlChildByName(card, "Avatar");
			UILabel userName = ControlCollection.getControlChildByName(card, "UserName").GetComponent<UILabel>();
			UILabel cityName = ControlCollection.getControlChildByName(card, "CityName").GetComponent<UILabel>();
			UILabel upkeep = ControlCollection.getControlChildByName(card, "Upkeep").GetComponent<UILabel>();
			GameObject grid = ControlCollection.getControlChildByName(card, "Grid");
			ControlCollection.setControlImage(ava, string.Format("avatar_{0}_circle", army.avatar));
			userName.text = army.homeCityUserName;
			cityName.text = army.homeCityName;
			upkeep.text = armyUpkeep.ToString();
			// Unit cards are reparented into the panel's grid, and Reposition lays them out after
			// all of them have been added.
			foreach (GameObject go in unitCards)
				NGUITools.AddChildWithoutInstantiating(grid, go);		
			
			GameObject returnButton = ControlCollection.getControlChildByName(card, "ReturnArmy");
			// The return button shows only for armies whose home city belongs to the current user;
			// its click gets a one-element id list and the button itself.
			if (army.homeCityUserId == GameState.currentUser.id)
			{
				NGUITools.SetActive(returnButton, true);
				List<int> ids = new List<int> {army.id};
				ControlCollection.setOnClick(returnButton, new IArmyReturnClick(ids, returnButton));
			}	
			else
				NGUITools.SetActive(returnButton, false);
			
			grid.GetComponent<UIGrid>().Reposition();
			NGUITools.SetActive(card, true);
			return card;
		}
		
		private GameObject createArmyUnitCard(Troop troop)
		{
			GameObject card = (GameObject)GameObject.Instantiate(armyUnitPrefab);
			GameObject ava = ControlCollection.getControlChildByName(card, "Icon");
			UILabel count = ControlCollection.getControlChildByName(card, "Count").GetComponent<UILabel>();
			ControlCollection.setControlImage(ava, troop.troopInfo.image);
			count.text = troop.count.ToString();
			
			NGUITools.SetActive(card, true);
			return card; 
		}

		private GameObject createUnitsPanel(Dictionary<int, int> troopsCount)
		{
			GameObject card;
			// The layout depends on the number of distinct troop types, not on total troops: five
			// types use unitsPrefab, six use unitsPrefab2.
			if(troopsCount.Count <= 5)
				card = (GameObject)GameObject.Instantiate(unitsPrefab);
			else
				card = (GameObject)GameObject.Instantiate(unitsPrefab2);
			foreach (int troopId in troopsCount.Keys)
			{
				// Each merged id is resolved through GameState.troopShop for icon and name, while
				// the count comes from the merged map.
				TroopInfo troop = GameState.troopShop[troopId];
				int troopCount = troopsCount[troopId];
				GameObject troopCard = createUnitCard(troop, troopCount);
				// Cards attach directly to the panel, whose own UIGrid is repositioned after the
				// loop.
				NGUITools.AddChildWithoutInstantiating(card, troopCard);
			}
			card.GetComponent<UIGrid>().Reposition();
			NGUITools.SetActive(card, true);
					
			return card;
		}
		
		private GameObject createUnitCard(TroopInfo troop, int count)
		{
			GameObject card = (GameObject)GameObject.Instantiate(unitPrefab);
			// The card is named after the troop id, e.g. "7".
			card.name = troop.id.ToString();
			
			GameObject ava = ControlCollection.getControlChildByName(card, "Icon");
			UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
			UILabel countLabel = ControlCollection.getControlChildByName(card, "Count").GetComponent<UILabel>();
			ControlCollection.setControlImage(ava, troop.image);
			name.text = troop.name;
			countLabel.text = count.ToString();
			NGUITools.SetActive(card, true);
			return card;
		}
	
		private GameObject createSendPanel()
		{
			
			GameObject card = (GameObject)GameObject.Instantiate(sendPrefab);
			GameObject button = ControlCollection.getControlChildByName(card, "Send");
			// Reads clanHall.id, so it may only be called after update has confirmed that clanHall
			// is not null.
			ControlCollection.setOnClick(button, new IOpenSendReinforceClick(null, GameState.currentUser.clanHall.id));
			NGUITools.SetActive(card, true);
			return card;
		}
	}
}
