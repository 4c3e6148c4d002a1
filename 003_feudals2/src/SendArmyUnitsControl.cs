/*
 * Builds the screen where the player picks how many units of each troop to send from their cities,
 * then moves on to the buff selection. show hides the neighbouring send-army screens, creates one
 * card per eligible city and opens the current city's army through openCityArmy. openCityArmy
 * builds one slider card per troop allowed for GameState.attackType. updateSelectedTroops reads a
 * unit card's slider value, turns it into a unit count, clamps the total to the city's
 * maxArmyUnits and refreshes the counters, the city's green mark and the next button. Selections
 * live in GameState.selectedArmy, keyed by city id and then troop id, so they survive switching
 * between city cards until show runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace feudals2 {

public class SendArmyUnitsControl : AnimatedControlWithHeader {
	/// <summary>
	/// Sprite names for the select-all arrow: ARROW_UP is set while nothing is chosen, ARROW_DOWN
	/// once any unit is chosen.
	/// </summary>
	private const string ARROW_UP = "arrow_select_all";
	private const string ARROW_DOWN = "button_remove_all";

	private GameObject capitalCard;
	private GameObject cityCard;
	private GameObject unitCard;
	private GameObject footer;
	
	private UIScrollView cityScrollView;
	private UIApexSlider citySlider;
	private UIScrollView unitScrollView;
	private UIApexSlider unitSlider;
	
	private GameObject closeButton;
	private GameObject nextButton;
	private TweenColor nextButtonTween;
	private GameObject tab1;

	private UILabel troopCountLabel;
	private UILabel capacityCountLabel;
	private UILabel title;
	private UILabel tab1Text;
	
	private UITumbler selectAllUnit;
	private GameObject arrow;
	private UILabel selectAllLabel;
	
	/// <summary>
	/// Unit cards of the city currently shown, keyed by troop id; openCityArmy rebuilds it, and
	/// selectAllUnits uses it to skip troops that got no card.
	/// </summary>
	private Dictionary<int, GameObject> unitCards = new Dictionary<int, GameObject>();
	
	/// <summary>
	/// Slider fraction at which a card first pushed the total past maxArmyCount; later overflowing
	/// moves snap the slider back to it, and it is reset to 0 once a move stays within the limit.
	/// </summary>
	private Dictionary<GameObject, float> maxPercents = new Dictionary<GameObject, float>();
	/// <summary>
	/// Green mark object of each city card, keyed by city id, shown while that city's chosen count
	/// is above zero.
	/// </summary>
	private Dictionary<int, GameObject> cityGreenMark;
	
	private int currentCityId;
	
	/// <summary>
	/// City id to troop id to selection; it is the same instance as GameState.selectedArmy and is
	/// replaced on every show.
	/// </summary>
	private Dictionary<int, Dictionary<int, SelectedArmyElement>> selectedArmy;
	private Dictionary<int, Troop> troops;
	
	/// <summary>
	/// Limit and running totals for the shown city only: chosen units and the capacity they carry,
	/// with max capacity being every shown troop at full count.
	/// </summary>
	private int maxArmyCount;
	private int curArmyCount;
	private int maxCapacityCount;
	private int curCapacityCount;
	
	/// <summary>
	/// Click of the first city card, replayed by update; it is only set for attack types other than
	/// 3 and 5.
	/// </summary>
	private ButtonClick selectClick;
	/// <summary>
	/// Chosen unit count that decides whether the next button proceeds or only shows the hint.
	/// </summary>
	private int globalChosenCount;
	
	public SendArmyUnitsControl() {
		this.cntrl = ControlCollection.getInstance().getNamedGO("SendArmyChooseUnits");
		this.header = ControlCollection.getInstance().getNamedGO("SendArmyChooseUnitsHeader");
		
		this.troopCountLabel = this.getChildByName("TroopsCount").GetComponent<UILabel>();
		this.capacityCountLabel = this.getChildByName("WagonCount").GetComponent<UILabel>();
		
		this.capitalCard = this.getChildByName("SendArmyCapitalCard");
		this.cityCard = this.getChildByName("SendArmyCityCard");
		this.unitCard = this.getChildByName("SendArmyUnitCard");
		
		this.closeButton = ControlCollection.getControlChildByName(this.header, "Close");
		this.nextButton = ControlCollection.getControlChildByName(this.header, "NextButton");
		this.nextButtonTween = ControlCollection.getControlChildByName(this.header, "NextButtonTween").GetComponent<TweenColor>();
		
		this.selectAllUnit = this.getChildByName("SelectAll").GetComponent<UITumbler>();
		this.selectAllLabel = this.getChildByName("SelectAllLabel").GetComponent<UILabel>();
		this.arrow = this.getChildByName("ArSACU");
		
		this.title = ControlCollection.getControlChildByName(this.header, "Title").GetComponent<UILabel>();
		this.tab1Text = ControlCollection.getControlChildByName(this.header, "Tab1Text").GetComponent<UILabel>();
		this.tab1 = ControlCollection.getControlChildByName(this.header, "Tab1");
		
		var cityCards = ControlCollection.getControlChildByName(this.cntrl, "CityCardsScroll");
		this.cityScrollView = cityCards.GetComponent<UIScrollView>();
		this.citySlider = cityCards.GetComponent<UIApexSlider>();
		
		var unitCardsScroll = ControlCollection.getControlChildByName(this.cntrl, "UnitCardScroll");
		this.unitScrollView = unitCardsScroll.GetComponent<UIScrollView>();
		this.unitSlider = unitCardsScroll.GetComponent<UIApexSlider>();
		
		this.footer = ControlCollection.getControlChildByName(this.cntrl, "Footer");
		// Pins the footer to the bottom of the screen, relative to the control's vertical
		// position.
		CommonHelper.moveBottomScreen(this.footer, this.cntrl.transform.localPosition.y);		
	}
	
	public override void show (IClick myClick, IClick parentClick)
	{
		// Hides the other send-army screens so that only this step stays open.
		ControlHelper.hideNotAnimatedControls();
		AnimatedControlWithHeader control = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyAttackType");
		control.hide(3);
		control = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyChooseBuffs");
		control.hide(3);
		control = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyAttack");
		control.hide(3);
		control = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CampaignGlobalMap");
		control.hide(1);

		this.title.text = string.Empty;
		this.show(myClick, parentClick, 11);
		
		var crystal = ControlCollection.getControlChildByName(header, "Crystal");
		ControlCollection.setOnClick(crystal, new IOpenBankClick(myClick));
		
		ControlCollection.setOnClick(this.closeButton, new ICloseClick(this, true));
		ControlCollection.setOnClick(this.selectAllUnit.gameObject, new ISelectAllUnitsClick(this));
		
		if (GameState.isForCampaign) {
			this.tab1Text.text = string.Empty;
			ControlCollection.setOnClick(this.tab1, null);
		} else {
			this.tab1Text.text = TextConstants.ATTACK_TYPE();
			ControlCollection.setOnClick(this.tab1, GameState.sendArmyTab1Click);
		}
		
		// Until a unit is chosen, next only opens a small assistant window asking the player to
		// select an army; updateSelectedTroops swaps this handler once the count becomes nonzero.
		ControlCollection.setOnClick(this.nextButton, new IOpenAssistantSmallClick(TextConstants.NEED_SELECT_ARMY(), TextConstants.CLOSE(), new ICloseClick(ControlCollection.getInstance().getNamedControl("AssistantSmallWindow"), false)));
		
		this.maxPercents.Clear();
		
		this.nextButtonTween.enabled = false;
		this.globalChosenCount = 0;
		
		// A fresh selection map each time, so counts from an earlier visit are discarded; the
		// field aliases it so that writes reach GameState.
		GameState.selectedArmy = new Dictionary<int, Dictionary<int, SelectedArmyElement>>();
		this.selectedArmy = GameState.selectedArmy;

		this.citySlider.indent = 20;
		this.citySlider.clear();
		this.citySlider.init();
		this.cityScrollView.ResetPosition();
		
		var tumblers = new List<UITumbler>();
		
		ButtonClick tmpClick = null;
		cityGreenMark = new Dictionary<int, GameObject>();
		
		// Scouting (5) and reinforcement (3) offer only the current city; the other types list
		// every city of the user, filtered below.
		if (GameState.attackType == 5) {
			ControlCollection.setOnClick(this.tab1, null);
			title.text = TextConstants.SCOUTS();
			tab1Text.text = string.Empty;
			
			var city = GameState.currentCity;
			PostHelper.getCityTroopList(city.id);
			
			GameObject cityCardGO;
			if (city.id == GameState.currentUser.capitalId) {
				cityCardGO = (GameObject)UnityEngine.Object.Instantiate(this.capitalCard);
			} else {
				cityCardGO = (GameObject)UnityEngine.Object.Instantiate(this.cityCard);
			}
			
			var name = ControlCollection.getControlChildByName(cityCardGO, "CityName").GetComponent<UILabel>();
			name.text = city.name;
			
			this.citySlider.addBlock(cityCardGO, "citycard" + city.name);
			ControlCollection.setOnClick(cityCardGO, new ISelectCityArmySendClick(this, city.id));
			
			tumblers.Add(cityCardGO.GetComponent<UITumbler>());
			if (tmpClick == null) {
				tmpClick = cityCardGO.GetComponent<ButtonClick>();
			}
			
			this.cityGreenMark.Add(city.id, ControlCollection.getControlChildByName(cityCardGO, "GreenMark"));
		} else if (GameState.attackType == 3) {
			ControlCollection.setOnClick(this.tab1, null);
			title.text = TextConstants.REINFORCEMENT();
			tab1Text.text = string.Empty;
			
			var city = GameState.currentCity;
			PostHelper.getCityTroopList(city.id);
			
			GameObject cityCardGO;
			if (city.id == GameState.currentUser.capitalId) {
				cityCardGO = (GameObject)UnityEngine.Object.Instantiate(this.capitalCard);
			} else {
				cityCardGO = (GameObject)UnityEngine.Object.Instantiate(this.cityCard);
			}
			
			var name = ControlCollection.getControlChildByName(cityCardGO, "CityName").GetComponent<UILabel>();
			name.text = city.name;
			
			this.citySlider.addBlock(cityCardGO, "citycard" + city.name);
			ControlCollection.setOnClick(cityCardGO, new ISelectCityArmySendClick(this, city.id));
			
			tumblers.Add(cityCardGO.GetComponent<UITumbler>());
			if (tmpClick == null) {
				tmpClick = cityCardGO.GetComponent<ButtonClick>();
			}
			
			this.cityGreenMark.Add(city.id, ControlCollection.getControlChildByName(cityCardGO, "GreenMark"));
		} else {
			if (!GameState.isForCampaign) {
				ControlCollection.setOnClick(this.tab1, GameState.sendArmyTab1Click);
				tab1Text.text = TextConstants.ATTACK_TYPE();
			} else {
				ControlCollection.setOnClick(this.tab1, null);
				tab1Text.text = string.Empty;
			}
			
			if (GameState.attackOnClanHall && GameState.attackType == 1) {
				title.text = TextConstants.CITADEL_CAPTURE();
			} else if (GameState.attackType == 1) {
				title.text = TextConstants.ATTACK();
			} else if (GameState.attackType == 2) {
				title.text = TextConstants.MISSION_TYPE_PLUNDER();
			} else if (GameState.attackType == 6) {
				title.text = TextConstants.FIELD_CAPTURE();
				ControlCollection.setOnClick(this.tab1, null);
				tab1Text.text = string.Empty;
			}
			
			foreach(var city in GameState.currentUser.cityList.Values) {
				if (GameState.isForCampaign && city.id != GameState.currentCity.id) {
					continue;
				}
				if (GameState.attackType == 6 && city.id != GameState.currentCity.id) {
					continue;
				}
				// Cities in state 4 or 5 get no card.
				if (city.state == 4 || city.state == 5) {
					continue;
				}
				
				// Requests the troop list for each listed city before its card is built.
				PostHelper.getCityTroopList(city.id);
				
				GameObject cityCardGO;
				string temp = "citycard" + city.name;
				// The capital uses its own card template and a fixed block name instead of one
				// built from the city name.
				if (city.id == GameState.currentUser.capitalId) {
					cityCardGO = (GameObject)UnityEngine.Object.Instantiate(this.capitalCard);
					temp = "citycardCaptial";
				} else {
					cityCardGO = (GameObject)UnityEngine.Object.Instantiate(this.cityCard);
				}
				
				var name = ControlCollection.getControlChildByName(cityCardGO, "CityName").GetComponent<UILabel>();
				name.text = city.name;
				
				this.citySlider.addBlock(cityCardGO, temp);
				
				ControlCollection.setOnClick(cityCardGO, new ISelectCityArmySendClick(this, city.id));
				
				tumblers.Add(cityCardGO.GetComponent<UITumbler>());
				
				if (tmpClick == null) {
					tmpClick = cityCardGO.GetComponent<ButtonClick>();
				}
				
				// Assigned inside the loop, but tmpClick only ever holds the first card's click.
				this.selectClick = tmpClick;
				
				this.cityGreenMark.Add(city.id, ControlCollection.getControlChildByName(cityCardGO, "GreenMark"));
			}
		}
		
		// Every city tumbler gets the full list as resetTumblers, which ties the city cards into
		// one group.
		foreach (var row in tumblers) {
			row.resetTumblers.Clear();
			row.resetTumblers.AddRange(tumblers);
		}
		
		// Builds the current city's units first, then clicks the first card; tumblers must hold at
		// least one card at this point.
		this.openCityArmy(GameState.currentCity.id);
		tumblers[0].OnClick();
	}
	
	/// <summary>
	/// Turns the slider fraction shown on a unit card into a unit count for the current city; the
	/// card's name must parse as a troop id present in selectedArmy for that city. Example:
	/// maxCount 40 and fraction 0.25 give Math.Round(10) = 10 units.
	/// </summary>
	public void updateSelectedTroops(GameObject card) {
		var troopId = int.Parse(card.name);
		
		var text = ControlCollection.getControlChildByName(card, "ScrollValue").GetComponent<UIScrollbarLabel>().text;
		var val = float.Parse(text);
		
		var select = selectedArmy[this.currentCityId][troopId];
		
		var oldCount = select.curCount;
		select.curCount = (int)Math.Round(select.maxCount * val);
		
		// Over the limit, the count is cut to the room the other troops leave. Example: max 100,
		// others 70, maxCount 50 at 0.8 gives 40 and a total of 110, so the count becomes
		// Math.Min(30, 50) = 30 and the totals are summed again from all selections.
		if (!this.checkArmyUnitsCount()) {
			// Only the first overflowing fraction is kept, so later overflowing moves snap the
			// slider back to it.
			if (!maxPercents.ContainsKey(card) ||  maxPercents[card] == 0.0f) {
				maxPercents[card] = val;
			}
			
			ControlCollection.getControlChildByName(card, "Background").GetComponent<UIScrollBar>().value = maxPercents[card];
			select.curCount = Math.Min(this.maxArmyCount - this.armySumWithoutUnit(select.troop.troopInfo.id), select.maxCount);
			
			curArmyCount = this.armySumWithoutUnit(select.troop.troopInfo.id) + select.curCount;
			this.globalChosenCount = armySum();
			curCapacityCount = sumCapcity();
		} else {
			// Within the limit, the totals are shifted by the difference between the old and the
			// new count instead of being summed again.
			maxPercents[card] = 0.0f;
			
			// A count below the element's minCount is raised to it.
			if (select.curCount < select.minCount) {
				select.curCount = select.minCount;
			}
			
			curArmyCount -= oldCount;
			this.globalChosenCount -= oldCount;
			curCapacityCount -= select.troop.troopInfo.capacity * oldCount;
			
			curArmyCount += select.curCount;
			this.globalChosenCount += select.curCount;
			curCapacityCount += select.troop.troopInfo.capacity * select.curCount;
		}
		
		var mCount = ControlCollection.getControlChildByName(card, "ChosenCount").GetComponent<UILabel>();
		var dCount = ControlCollection.getControlChildByName(card, "FullCount").GetComponent<UILabel>();
		
		mCount.text = string.Empty + select.curCount;
		// The second label shows the units left behind: maxCount minus the chosen count.
		dCount.text = string.Empty + (select.maxCount - select.curCount);
		
		this.troopCountLabel.text = curArmyCount + "/" + this.maxArmyCount;
		this.capacityCountLabel.text = curCapacityCount + "/" + this.maxCapacityCount;
		
		NGUITools.SetActive(cityGreenMark[currentCityId], (curArmyCount > 0));
		
		// A quest event fires only when the count actually changed; it carries the attack type,
		// source city, target city, troop id and new count.
		if (select.curCount != oldCount) {
			QuestEvent qEvent = new QuestEvent(5, 7, GameState.attackType.ToString(), currentCityId.ToString(), GameState.cityIdForAttack.ToString(), troopId.ToString(), select.curCount.ToString());
			QuestEventHandler.handleEvent(qEvent);
		}
		
		// With nothing chosen, the select-all toggle resets and next falls back to the hint;
		// otherwise next closes this screen and opens the buff step.
		if (this.globalChosenCount == 0) {
			this.nextButtonTween.enabled = false;
			
			this.selectAllUnit.setCondition(false);
			this.selectAllLabel.text = TextConstants.SELECT_ALL();
			ControlCollection.setControlImage(this.arrow, ARROW_UP);
			ControlCollection.setOnClick(this.nextButton, new IOpenAssistantSmallClick(TextConstants.NEED_SELECT_ARMY(), TextConstants.CLOSE(), new ICloseClick(ControlCollection.getInstance().getNamedControl("AssistantSmallWindow"), false)));
		} else {
			this.nextButtonTween.enabled = true;
			
			this.selectAllUnit.setCondition(true);
			this.selectAllLabel.text = TextConstants.UNSELECT_ALL();
			ControlCollection.setControlImage(this.arrow, ARROW_DOWN);
			ControlCollection.setOnClick(this.nextButton, new ICloseClick(null, new IOpenSendArmyBuffsClick(this.myClick, 3, 11), false));
		}
	}
	
	/// <summary>
	/// Sums the chosen counts of the current city's selections except the given troop, which gives
	/// the room left for that troop when clamping.
	/// </summary>
	private int armySumWithoutUnit(int troopId) {
		int sum = 0;
		
		foreach (var curSelect in selectedArmy[currentCityId].Values) {
			if (curSelect.troop.troopInfo.id != troopId) {
				sum += curSelect.curCount;
			}
		}
		
		return sum;
	}
	
	private int armySum() {
		int sum = 0;
		
		foreach (var sae in selectedArmy[currentCityId].Values) {
			sum += sae.curCount;
		}
		
		return sum;
	}
	
	/// <summary>
	/// Capacity of the current city's selections: capacity per unit times chosen count, summed.
	/// </summary>
	private int sumCapcity() {
		int sum = 0;
		
		foreach (var sae in selectedArmy[currentCityId].Values) {
			sum += sae.troop.troopInfo.capacity * sae.curCount;
		}
		
		return sum;
	}
	
	/// <summary>
	/// True while the current city's chosen total is at most maxArmyCount; reaching the limit
	/// exactly is allowed.
	/// </summary>
	private bool checkArmyUnitsCount() {
		var count = this.armySum();
		
		if (count > this.maxArmyCount) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Instantiates a unit card from the template. It places the slider at curCount/maxCount, sets
	/// the troop icon (image name plus "_m") and the troop name, and registers this control in the
	/// slider change handler.
	/// </summary>
	private GameObject createUnitCard(SelectedArmyElement sae) {
		var unitCardGO = (GameObject)UnityEngine.Object.Instantiate(this.unitCard);
		
		var bg = ControlCollection.getControlChildByName(unitCardGO, "Background");
		var bgComp = bg.GetComponent<UIScrollBar>();
		bgComp.value = (float)sae.curCount / (float)sae.maxCount;
		
		var icon = ControlCollection.getControlChildByName(unitCardGO, "SliderIcon");
		
		ControlCollection.setControlImage(icon, sae.troop.troopInfo.image + "_m");
		
		var name = ControlCollection.getControlChildByName(unitCardGO, "UnitName").GetComponent<UILabel>();
		name.text = sae.troop.troopInfo.name;
		
		var scrollValue = ControlCollection.getControlChildByName(unitCardGO, "ScrollValue").GetComponent<UIScrollbarLabel>();
		scrollValue.setOnChangeScrollBar(new IChangeUnitCountSendArmy(this));
		
		return unitCardGO;
	}
	
	/// <summary>
	/// Shows one city's army. It rebuilds the unit slider and adds a selection element for each
	/// troop not yet in selectedArmy, so a revisited city keeps its earlier choices. The counters
	/// are summed again only from troops that get a card.
	/// </summary>
	public void openCityArmy(int cityId) {
		this.currentCityId = cityId;
		
		this.unitSlider.indent = 20;
		this.unitSlider.clear();
		this.unitSlider.init();
		this.unitScrollView.ResetPosition();
	
		unitCards.Clear();
		
		var listTroops = new List<Troop>();
		listTroops.AddRange(GameState.currentUser.cityList[cityId].troops.Values);
		
		this.maxArmyCount = GameState.currentUser.cityList[cityId].maxArmyUnits;
		
		if (!selectedArmy.ContainsKey(currentCityId)) {
			this.selectedArmy.Add(currentCityId, new Dictionary<int, SelectedArmyElement>());
		}
        
		this.curArmyCount = 0;
		this.curCapacityCount = 0;
		this.maxCapacityCount = 0;
		
		foreach (var troop in listTroops) {
			if (!selectedArmy[currentCityId].ContainsKey(troop.troopInfo.id)) {
				this.selectedArmy[currentCityId].Add(troop.troopInfo.id, new SelectedArmyElement(troop, troop.count));
			}
			
			var sae = this.selectedArmy[currentCityId][troop.troopInfo.id];
			
			// Type 7, zombie and trap troops never get a card.
			if ((sae.troop.troopInfo.type == 7 || sae.troop.troopInfo.isZombie || sae.troop.troopInfo.isTrap)) {
				continue;
			}
			
			// Each mission admits only some troop types; attack types not listed here filter
			// nothing further.
			switch (GameState.attackType) {
				case 5:
					// Scout
					if (sae.troop.troopInfo.type != 6) {
						continue;
					}
				break;
				
				case 1:
					// Attack
					if (sae.troop.troopInfo.type == 6 || sae.troop.troopInfo.type == 10) {
						continue;
					}
				break;
			
				case 2:
					// Plundering
					if (sae.troop.troopInfo.type == 6 || sae.troop.troopInfo.type == 10
						|| sae.troop.troopInfo.type == 5 || sae.troop.troopInfo.type == 4
						|| sae.troop.troopInfo.type == 8) {
						continue;
					}
				break;
			
				// Reinforcement excludes the same types as plunder except type 6, which it allows.
				case 3:
					if (sae.troop.troopInfo.type == 10 || sae.troop.troopInfo.type == 5
						|| sae.troop.troopInfo.type == 4 || sae.troop.troopInfo.type == 8) {
						continue;
					}
				break;
				
				// Same exclusions as plunder; this type matches the field capture title set in
				// show.
				case 6:
					// Сельский захват
					if (sae.troop.troopInfo.type == 6 || sae.troop.troopInfo.type == 10
						|| sae.troop.troopInfo.type == 5 || sae.troop.troopInfo.type == 4
						|| sae.troop.troopInfo.type == 8) {
						continue;
					}
				break;
			}
			
			var unitCardGO = this.createUnitCard(sae);
			unitCards.Add(troop.troopInfo.id, unitCardGO);
			this.unitSlider.addBlock(unitCardGO, "" + troop.troopInfo.id);
			
			// The totals count only troops with a card, and max capacity assumes every shown troop
			// at full count.
			this.curArmyCount += sae.curCount;
			this.curCapacityCount += sae.troop.troopInfo.capacity * sae.curCount;
			this.maxCapacityCount += sae.troop.troopInfo.capacity * sae.maxCount;
		}
	}
	
	/// <summary>
	/// Sets the sliders, not the counts. When the toggle is on, troops are taken in ascending
	/// maxCount order and filled completely while they fit under maxArmyCount; the first one that
	/// doesn't fit gets the remaining room as a fraction. Example: limit 100 and maxCounts 30, 40,
	/// 50 give 1.0, 1.0 and 30/50 = 0.6. When the toggle is off, every slider goes to 0.
	/// </summary>
	public void selectAllUnits() {
		if (this.selectAllUnit.condition) {
			var troops = selectedArmy[currentCityId];
			
			// Cортирую по числу юнитов
			var sortedTroops = troops.OrderBy(x => x.Value.maxCount);
			var current = 0;
			GameObject unitCard;
			
			foreach (var elem in sortedTroops) {
				// Troops filtered out by openCityArmy have no card and are skipped.
				if (!unitCards.ContainsKey(elem.Key)) {
					continue;
				}
				
				unitCard = unitCards[elem.Key];
				
				float val;
				if (current + elem.Value.maxCount <= this.maxArmyCount) {
					val = 1.0f;
					
					current += elem.Value.maxCount;
				} else {
					val = (float)(maxArmyCount - current) / (float)elem.Value.maxCount;
				}
				
				ControlCollection.getControlChildByName(unitCard, "Background").GetComponent<UIScrollBar>().value = val;
			} 
		} else {
			foreach (var elem in unitCards.Values) {
				ControlCollection.getControlChildByName(elem, "Background").GetComponent<UIScrollBar>().value = 0;
			}
		}
	}
	
	/// <summary>
	/// Reads the limit from the city again, since maxArmyUnits may have changed, and replays the
	/// first city card's click when one was recorded.
	/// </summary>
	public override void update()
	{
		this.maxArmyCount = GameState.currentUser.cityList[this.currentCityId].maxArmyUnits;
		this.troopCountLabel.text = curArmyCount + "/" + this.maxArmyCount;
		
		if (this.selectClick != null) {
			this.selectClick.OnClick();
		}
	}
}
}
