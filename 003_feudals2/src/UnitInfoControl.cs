/*
 * Shows one troop type's stats and lets the player choose how many to hire, or explains why hiring
 * is blocked. show hides the UnitBuy and BuildingInfo controls and picks one of three headers. It
 * then calls the base show, init and update in that order. init stores the troop's count limits
 * and fills the fixed stat labels. update chooses the footer state: the production progress bar, a
 * restriction message, or the resource grid, whose totals and colours updateGrid recomputes from
 * the slider. The widgets below are resolved once in the constructor and reused on every show.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
namespace feudals2
{
	public class UnitInfoControl : AnimatedControlWithHeader
	{
		/// <summary>
		/// Header choices passed as headerType to show; GENERAL_HEADER_TWIN and
		/// GENERAL_HEADER_TRINE are also handed to ControlHelper.selectHeader to pick a tab.
		/// </summary>
		public const int OWN_HEADER = 1;
		public const int GENERAL_HEADER_TWIN = 2;
		public const int GENERAL_HEADER_TRINE = 3;
		public const int HEADER_NOT_THIRD_TAB = 10;
		/// <summary>
		/// Compared with headerTabNum in show: only this value selects the third tab of header3,
		/// and any other value selects the second.
		/// </summary>
		public const int HEADER_THIRD_TAB = 30;
		
		/// <summary>
		/// Lower bound of the hire count; init copies it into minCount, and updateGrid never lets
		/// the computed count fall below one.
		/// </summary>
		private const int MIN_UNIT_COUNT = 1;
		private GameObject atackBlock;
		private GameObject defenceBlock;
		private GameObject otherBlock;
		/// <summary>
		/// Holds the hire controls and resource grid; each footer-changing method activates either
		/// footer or footerProgress, never both.
		/// </summary>
		private GameObject footer;
		/// <summary>
		/// Recreated by update; the previous instance is destroyed before a new one is added, so
		/// only one grid sits under footer.
		/// </summary>
		private GameObject resourceGrid;
		private UILabel title;
		private UILabel atackCount;
		private UILabel defenceInf;
		private UILabel defenceCav;
		private UILabel defenceMage;
		private UILabel defenceArch;
		private UILabel speedCount;
		private UILabel capacityCount;
		private UILabel foodCount;
		private GameObject header1;
		private GameObject header2;
		private GameObject header3;
		private GameObject unitIcon;
		private GameObject lockIcon;
		private GameObject faqIcon;
		public TroopInfo troop;
		
		private UIScrollbarLabel scrollValue;
		private GameObject plus;
		private GameObject minus;
		public GameObject scrollBar;
		private GameObject buyButton;
		private UILabel countLabel;
		private UILabel resNeed;
		private UILabel resHave;
		
		private GameObject restrictionPanel;
		private UILabel restrictionText;
		
		private GameObject footerProgress;
		private GameObject footerProgressFrame;
		private UIProgress queueProgress;
		private UICountDown queueTime;
		private GameObject accelerateButton;
		/// <summary>
		/// Upper slider limit: available traps for trap troops, otherwise the building's troop
		/// limit minus minCount.
		/// </summary>
		private long maxCount;
		private int minCount;
		private ObjectPosition building;
		/// <summary>
		/// Set in init when no traps are available; update then shows the traps-limit message
		/// instead of the grid.
		/// </summary>
		private bool trapsLimit;

		public UnitInfoControl ()
		{
			// Every widget is looked up by name once here; only the per-resource Need/Have labels
			// are looked up again, in updateGrid.
			cntrl = ControlCollection.getInstance ().getNamedGO ("UnitInfo");
			
			header1 = ControlCollection.getInstance ().getNamedGO ("Header1");
			title = ControlCollection.getControlChildByName (header1, "Title").GetComponent<UILabel> ();
			
			header2 = ControlCollection.getInstance().getNamedGO ("Header2");
			header3 = ControlCollection.getInstance().getNamedGO ("Header3");

			footer = getChildByName("Footer");
			
			atackBlock = getChildByName ("AttackBlock");
			atackCount = ControlCollection.getControlChildByName (atackBlock, "AttackCount").GetComponent<UILabel>();
			
			defenceBlock = getChildByName ("DefenceBlock");
			defenceInf = ControlCollection.getControlChildByName (defenceBlock, "DefenceInf").GetComponent<UILabel>();
			defenceCav = ControlCollection.getControlChildByName (defenceBlock, "DefenceCav").GetComponent<UILabel>();
			defenceMage = ControlCollection.getControlChildByName (defenceBlock, "DefenceMage").GetComponent<UILabel>();
			defenceArch = ControlCollection.getControlChildByName (defenceBlock, "DefenceArch").GetComponent<UILabel>();
			
			otherBlock = getChildByName ("OtherBlock");
			speedCount = ControlCollection.getControlChildByName (otherBlock, "SpeedCount").GetComponent<UILabel>();
			capacityCount = ControlCollection.getControlChildByName (otherBlock, "CapacityCount").GetComponent<UILabel>();
			foodCount = ControlCollection.getControlChildByName (otherBlock, "FoodCount").GetComponent<UILabel>();
						
			unitIcon = getChildByName ("UnitIcon");
			lockIcon = ControlCollection.getControlChildByName (unitIcon, "Lock");
			faqIcon = getChildByName ("FAQ");
			
			countLabel = ControlCollection.getControlChildByName (cntrl, "CountText").GetComponent<UILabel>();
			scrollBar = ControlCollection.getControlChildByName(cntrl, "ScrollBar");
			scrollValue = ControlCollection.getControlChildByName (cntrl, "ScrollLabel").GetComponent<UIScrollbarLabel>();
			buyButton = ControlCollection.getControlChildByName (cntrl, "ButtonHire");
			plus = ControlCollection.getControlChildByName(cntrl, "Plus");
			minus = ControlCollection.getControlChildByName (cntrl, "Minus");
			
			restrictionPanel = getChildByName("RestrictionPanel");
			restrictionText = getChildByName("RestrictionText").GetComponent<UILabel>();
			
			footerProgress = ControlCollection.getControlChildByName (cntrl, "FooterProgress");
			footerProgressFrame = ControlCollection.getControlChildByName (footerProgress, "ProgressFrame");
			queueProgress = ControlCollection.getControlChildByName (footerProgressFrame, "Progress").GetComponent<UIProgress>();
			queueTime = ControlCollection.getControlChildByName (footerProgressFrame, "Time").GetComponent<UICountDown>();
			accelerateButton = ControlCollection.getControlChildByName (footerProgress, "Accelerate");
			
			// Both footers are positioned from the control's local y once, at construction, not on
			// each show.
			CommonHelper.moveBottomScreen (footer, cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen (footerProgress, cntrl.transform.localPosition.y);
		}

		/// <summary>
		/// Resets per-troop state, so it must run after show has assigned troop; every step below
		/// reads it.
		/// </summary>
		private void init ()
		{
			scrollValue.setOnChangeScrollBar (new IChangeUnitInfoScrollBar (this));

			trapsLimit = false;
			ControlHelper.selectBackCloseButton (header1, this);
			ControlHelper.selectBackCloseButton (header2, this);
			ControlHelper.selectBackCloseButton (header3, this);
	
			// For a non-trap troop with a building limit of 10, maxCount becomes 9.
			minCount = MIN_UNIT_COUNT;
			
			if (troop.isTrap) {
				maxCount = CommonHelper.getAvalibleTraps();
				if (maxCount <= 0) {
					trapsLimit = true;
				}
			} else {
				maxCount = CommonHelper.getMaxTroopsForBuilding(troop)-minCount;
			}
			// Plus and minus move the slider by one step out of maxCount-minCount+1 steps; with
			// maxCount 9 and minCount 1 each click moves it 1/9.
			ControlCollection.setOnClick (plus, new IPlusClick (scrollBar.GetComponent<UISlider> (), 1f/(maxCount-minCount + 1)));
			ControlCollection.setOnClick (minus, new IPlusClick (scrollBar.GetComponent<UISlider> (), -1f/(maxCount-minCount + 1)));
			
			// setUnitProgress returns false straight away when this is null.
			building = CommonHelper.troopBuilding (troop);

			countLabel.text = MIN_UNIT_COUNT.ToString();
			// Slider and label start at zero, which updateGrid turns into a count of one.
			scrollBar.GetComponent<UISlider> ().value = 0;
			scrollValue.text = "0";
			title.text = troop.name;
			atackCount.text = troop.attack.ToString();
			
			defenceInf.text = troop.defenceInfantry.ToString();
			defenceCav.text = troop.defenceCavalry.ToString();
			defenceMage.text = troop.defenceMage.ToString();
			defenceArch.text = troop.defenceArch.ToString();
			speedCount.text = troop.speed.ToString();
			capacityCount.text = troop.capacity.ToString();
			foodCount.text = troop.upkeep.ToString();
			ControlCollection.setControlImage (unitIcon, troop.bigImage);
			ControlCollection.setOnClick (faqIcon, new IOpenFAQClick(4, troop.id));
		}

		/// <summary>
		/// Hides UnitBuy and BuildingInfo first so this panel opens in their place, then stores
		/// troop before init and update read it. A headerType other than the three constants leaves
		/// header unchanged.
		/// </summary>
		public void show (IClick myClick, IClick parentClick, TroopInfo troop, int headerType, int headerTabNum, int showType)
		{
			AnimatedControlWithHeader army =(AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UnitBuy");
			army.hide(1);
			
			AnimatedControlWithHeader buildingAction =(AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
			buildingAction.hide(2);
			
			this.troop = troop;
			
			 if (headerType == OWN_HEADER) {
				header = header1;
			} else if (headerType == GENERAL_HEADER_TWIN) {
				Log.e("OBEJCT IN UNIT INFO " + ((BuildingInfoControl) ControlCollection.getInstance().getNamedControl("BuildingInfo")).obj);
				header = header2;
				ControlHelper.selectHeader (header2, GENERAL_HEADER_TWIN);
			} else if (headerType == GENERAL_HEADER_TRINE) {
				header = header3;
				if (headerTabNum == HEADER_THIRD_TAB) {
					ControlHelper.selectHeader(header3, GENERAL_HEADER_TRINE);
				} else {
					ControlHelper.selectHeader (header3, GENERAL_HEADER_TWIN);
				}
			}
			// The caller's click objects go to the base show; myClick is later passed to the
			// accelerate and premium handlers. init and update follow so the labels describe the
			// newly stored troop.
			show (myClick, parentClick, showType);
			init ();
			update ();
		}
		
		/// <summary>
		/// Picks the footer state by priority: a matching production queue entry wins, then unmet
		/// restrictions or the traps limit, and only otherwise the hire grid.
		/// </summary>
		public override void update(){
			if (!setUnitProgress()) {
				if (!troop.checkRestrictions() || trapsLimit) {
					setRestriction(troop);
				} else {
					NGUITools.SetActive(lockIcon, false);
					ControlCollection.setLockControlGray(unitIcon, false);
					// The old grid is destroyed before its replacement is created, so repeated
					// updates don't stack grids under footer.
					Destroy(resourceGrid);
					resourceGrid = ControlHelper.createResourceGridForUnit (troop);
					NGUITools.AddChildWithoutInstantiating (footer.gameObject, resourceGrid);
					resourceGrid.transform.localPosition = new Vector3 (-230, -15, 0);
					// Must follow the grid's creation, because updateGrid reads the grid's Time
					// label.
					updateGrid();
				}
			}
		}
		
		/// <summary>
		/// Writes why hiring is blocked, then switches the footer to the restriction panel with the
		/// unit icon locked and greyed.
		/// </summary>
		private void setRestriction(TroopInfo troop){
			if (trapsLimit) {
				restrictionText.text = TextConstants.TRAPS_LIMIT();
			} else {
				List<string> restrictions = new List<string>();
				foreach(Pair<int?, int?> restriction in troop.restriction){
					int restrictionType = restriction.First.Value;
					int restrictionIdLevel = restriction.Second.Value;
					// Each restriction packs an id and a level as id*100+level; for example, 1203
					// gives id 12 and level 3.
					int restrictionId = restrictionIdLevel / 100;
					int restrictionLevel = restrictionIdLevel % 100;
					// Type 1 is resolved as a building and type 5 as a science; any other type
					// adds no line.
					switch (restrictionType){
					case 1:
						BuildingInfo bi = CommonHelper.getBuildingInfoByLevelAndType(restrictionLevel, restrictionId);
						restrictions.Add(TextConstants.NEED2() + " " + TextConstants.BUILDING1() + " \"" + bi.buildingName + "\" " + string.Format (TextConstants.TH_LEVEL(), bi.level));
						break;
					case 5:
						Science s = Science.getScienceByLevelAndType(restrictionLevel, restrictionId);
						restrictions.Add(TextConstants.NEED2() + " " + TextConstants.SCIENCE() +  " \"" + s.name + "\" " + string.Format (TextConstants.TH_LEVEL(), s.level));
						break;
					}
				}
				
				// One requirement per line; with no matching restrictions the joined text is
				// empty.
				restrictionText.text = string.Join("\n", restrictions.ToArray());
			}
			
			// Hides the buying controls and the progress footer so that only the restriction panel
			// shows in footer.
			Destroy(resourceGrid);
			NGUITools.SetActive(buyButton, false);
			NGUITools.SetActive(scrollBar, false);
			NGUITools.SetActive(footer.gameObject, true);
			NGUITools.SetActive(footerProgress, false);
			NGUITools.SetActive(restrictionPanel, true);
			NGUITools.SetActive(lockIcon, true);
			ControlCollection.setLockControlGray(unitIcon, true);
		}
		
		/// <summary>
		/// Scans every production queue of the current city for the first entry from this troop's
		/// building. Returns true when that entry decided the footer. Returns false when there is
		/// no queue, no building or no matching entry, so update can fall through to restrictions
		/// or the grid.
		/// </summary>
		private bool setUnitProgress(){
			if (GameState.currentCity.unitProductionQueue == null || 
				GameState.currentCity.unitProductionQueue.Count == 0 ||
				building == null){
				return false;
			}
			foreach(List<UnitProduction> queue in GameState.currentCity.unitProductionQueue.Values){
				foreach(UnitProduction up in queue){
					if (building.id == up.cityBuildingId) {
						// Same troop shows its countdown; a different troop in this building shows
						// a message naming that troop and its count instead.
						if(up.troopId == troop.id){
							NGUITools.SetActive(footer.gameObject, false);
							NGUITools.SetActive(footerProgress, true);
							Destroy(resourceGrid);
							
							// Queue times are in seconds while server time is in milliseconds,
							// hence the /1000. For example, start 1000, build time 1600 and server
							// time 1,300,000 ms give full 600, passed 300 and 300 seconds left.
							queueProgress.full = (int)(up.buildTime - up.globalStartTime);
							queueProgress.passed = (int)(ServerTimer.getCurrentServerTime()/1000 - up.globalStartTime);
							queueTime.time = queueProgress.full - queueProgress.passed;
							queueTime.start();
							queueProgress.start();
							ControlCollection.setOnClick (accelerateButton, new IOpenAccelerateWindowClick(myClick, 3,(int)up.id));
							return true;
						} else {
							NGUITools.SetActive(buyButton, false);
							NGUITools.SetActive(scrollBar, false);
							NGUITools.SetActive(restrictionPanel, true);
							NGUITools.SetActive(footer.gameObject, true);
							NGUITools.SetActive(footerProgress, false);
							Destroy(resourceGrid);
							TroopInfo t;
							GameState.troopShop.TryGetValue(up.troopId, out t);
							restrictionText.text = TextConstants.TROOP_TRAIN_IS_COMING() + " " + t.name + "(" + up.troopCount + " " + TextConstants.SHT() + ")";
							return true;
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Shows the hire controls, turns the slider position into a troop count and prices it
		/// against stored resources. It then binds the buy button either to the purchase or to the
		/// not-enough-resources prompt. Needs the resourceGrid created by update.
		/// </summary>
		public void updateGrid () {
			
			NGUITools.SetActive(buyButton, true);
			NGUITools.SetActive(scrollBar, true);
			NGUITools.SetActive(restrictionPanel, false);
			NGUITools.SetActive(footer.gameObject, true);
			NGUITools.SetActive(footerProgress, false);
			
			// Count is (maxCount+minCount) times the slider label's value, rounded half to even by
			// Math.Round. For example, maxCount 9 and minCount 1 give 5 at 0.5, and 0.25 gives
			// 2.5, which rounds to 2.
			var currentCount = (int) System.Math.Round((maxCount + minCount) * float.Parse (scrollValue.text));
			// A slider at zero would hire nothing, so the count is raised to one.
			if(currentCount == 0){
				currentCount = 1;
			}
			
			countLabel.text = 1.ToString();
			bool enought = true;
			foreach(CommonConstants.Items ci in troop.Cost.Keys){
				// Resources with zero cost are skipped and their labels keep their previous text.
				if(troop.Cost[ci] <= 0){
					continue;
				}
				// Labels are found by resource id plus a suffix, so the layout needs a Need/Have
				// pair for every resource the troop costs.
				resNeed = getChildByName(ci.Id().ToString() + "Need").GetComponent<UILabel>();
				resHave = getChildByName(ci.Id().ToString() + "Have").GetComponent<UILabel>();
				
				resNeed.text = troop.Cost[ci]*currentCount + "";
				resHave.text = GameState.currentCity.getStoredResource(ci) + "";
				// A single short resource marks the whole purchase unaffordable and colours its
				// need label red.
				if(troop.Cost[ci]*currentCount > GameState.currentCity.getStoredResource(ci)) {
					resNeed.color = CommonHelper.convertColor(224, 68, 69);
					enought = false;
				} else {
					resNeed.color = CommonHelper.convertColor(255, 255, 255);
				}
			}
			UILabel resTime = ControlCollection.getControlChildByName (resourceGrid, "Time").GetComponent<UILabel>();
			resTime.text = CommonHelper.getOutputDuration ( troop.getProductionTime(GameState.currentCity, currentCount));
			
			countLabel.text = currentCount.ToString();
			// The buy button is rebound on every call so it always hires the count currently
			// shown.
			if(enought){
				ControlCollection.setOnClick (buyButton, new ICreateTroopClick(building.id, troop, currentCount, buyButton));
			} else {
				ControlCollection.setOnClick (buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(),  new IOpenPremiumClick(myClick, 5, false, 10)));
			}
		}
	}
}
