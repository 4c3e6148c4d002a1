/*
 * Lists troop types as upgrade cards and shows, for the selected type, the next attack and defence
 * upgrade with its bonus, cost, time and whether it can start. update rebuilds the slider from the
 * troop shop with createCard, keeping each card's select frame in selects. It then fills the
 * details for the first entry through setInfoAboutTroop. Both methods look up the attack research
 * as kind 1 and defence as kind 2, falling back to the level-one research when the troop has none
 * yet. Locks and footer messages depend on the war academy building that update looks up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
	
	using UnityEngine;
	
	internal class UnitUpgradeControl : AnimatedControlWithHeader
	{
		private UILabel atkLevelBtn;
		private UnityEngine.GameObject upgradeAttackBtn;
		private UILabel atkPercent;
		private UILabel defLevelBtn;
		private UnityEngine.GameObject upgradeDefenceBtn;
		private UILabel defPercent;
		
		private GameObject unitUpgradeCard;
		/// <summary>
		/// new hides an inherited member of the same name; both constants are compared with
		/// headerType in show.
		/// </summary>
		public new const int OWN_HEADER = 1;
		public const int GENERAL_HEADER_TWIN = 2;
		private GameObject header1;
		private GameObject header2;
		private UILabel title;
		
		private Troop troop;
		
		/// <summary>
		/// Set by update from building type 27; when null, every card is locked and the footer
		/// shows the build-academy message.
		/// </summary>
		private ObjectPosition warAcademy;
		
		private UIApexSlider slider;
		private GameObject footer;
		private GameObject progressFooter;
		private GameObject progressFrame;
		private UIProgress progress;
		private UICountDown progressTime;
		private GameObject restrictionPanel;
		private UILabel restrictionText;
		private UILabel silver;
		private UILabel iron;
		private UILabel time;
		/// <summary>
		/// Select frames in card order; setInfoAboutTroop activates the one passed to it and hides
		/// the rest.
		/// </summary>
		private List<GameObject> selects = new List<GameObject>();
		
		/// <summary>
		/// unitUpgradeCard is a template cloned for each troop by createCard. The progress footer
		/// contains both the progress frame and the restriction panel, which are shown alternately.
		/// </summary>
		public UnitUpgradeControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("UnitUpgrade");
			
			header1 = ControlCollection.getInstance().getNamedGO("Header1");
			header2 = ControlCollection.getInstance().getNamedGO("Header2");
			title = ControlCollection.getControlChildByName(header1, "Title").GetComponent<UILabel>();
			
			upgradeAttackBtn = getChildByName("AtkButton");
			atkPercent = ControlCollection.getControlChildByName(upgradeAttackBtn, "AtkPercent").GetComponent<UILabel>();
			atkLevelBtn = ControlCollection.getControlChildByName(upgradeAttackBtn, "AtkLevel").GetComponent<UILabel>();

			upgradeDefenceBtn = getChildByName("DefButton");
			defPercent = ControlCollection.getControlChildByName(upgradeDefenceBtn, "DefPercent").GetComponent<UILabel>();
			defLevelBtn = ControlCollection.getControlChildByName(upgradeDefenceBtn, "DefLevel").GetComponent<UILabel>();
			
			unitUpgradeCard = getChildByName("UnitUpgradeCard");
			silver = getChildByName("Silver").GetComponent<UILabel>();
			iron = getChildByName("Iron").GetComponent<UILabel>();
			time = getChildByName("Time").GetComponent<UILabel>();
			slider = getChildByName("ScrollView").GetComponent<UIApexSlider>();
			
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			progressFooter = ControlCollection.getControlChildByName(cntrl, "FooterProgress");
			progressFrame = ControlCollection.getControlChildByName(progressFooter, "ProgressFrame");
			progress = ControlCollection.getControlChildByName(progressFrame, "Progress").GetComponent<UIProgress>();
			progressTime = ControlCollection.getControlChildByName(progressFrame, "Time").GetComponent<UICountDown>();
			restrictionPanel = ControlCollection.getControlChildByName(progressFooter, "RestrictionPanel");
			restrictionText = ControlCollection.getControlChildByName(restrictionPanel, "RestrictionText").GetComponent<UILabel>();
			

			// Both footers are positioned from the control's local y once, at construction.
			CommonHelper.moveBottomScreen (footer, cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen (progressFooter, cntrl.transform.localPosition.y);
		}
		
		/// <summary>
		/// Hides ArmyCategory and BuildingInfo, chooses a header, then shows and fills the window.
		/// Only the own header sets the title; any other headerType than the two constants leaves
		/// header unchanged.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int headerType, int showType)
		{
			AnimatedControlWithHeader army =(AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ArmyCategory");
			army.hide(1);
			
			AnimatedControlWithHeader buildingAction =(AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
			buildingAction.hide(2);

			if (headerType == OWN_HEADER) {
				header = header1;
				title.text = TextConstants.TROOP_UPGRADE();
			} else if (headerType == GENERAL_HEADER_TWIN) {
				header = header2;
				ControlHelper.selectHeader (header2, GENERAL_HEADER_TWIN);
			}
			show(myClick, parentClick, showType);
			update();
		}
		
		/// <summary>
		/// Rebuilds the card list from scratch; selects is cleared with the slider so it doesn't
		/// grow on every update.
		/// </summary>
		public override void update(){
			selects.Clear();
			slider.clear();		
			slider.init();
			slider.indent = 20f;
			warAcademy = CommonHelper.getCityBuildingByType(27);
			foreach (TroopInfo troop in GameState.troopShop.Values) {
				// These troop ids, and zombie, trap and money-only troops, get no card.
				if (troop.id == 8 || troop.id == 7 || troop.id == 10 || troop.id == 11 || troop.id == 12) {
					continue;
				}
				
				if (troop.isZombie){
					continue;
				}
				
				if (troop.isTrap){
					continue;
				}
				
				if (troop.moneyOnly){
					continue;
				}
				
				slider.addBlock (createCard (troop), troop.name);
			}
	
			ControlHelper.selectBackCloseButton (header1, this);
			ControlHelper.selectBackCloseButton (header2, this);
			
			// Details open on the first troopShop entry, with the first created card's frame
			// highlighted.
			setInfoAboutTroop (GameState.troopShop.Values.First(), selects.First());
		}

		/// <summary>
		/// Both headers are switched off explicitly after the base hide.
		/// </summary>
		public override void hide(){
			base.hide();
			NGUITools.SetActive (header1, false);
			NGUITools.SetActive (header2, false);
		}
		
		/// <summary>
		/// Clones the template card for one troop and labels its current attack and defence upgrade
		/// levels. Locks the card when the next upgrade is restricted or the war academy doesn't
		/// allow it. Reads warAcademy, so update sets it before building cards.
		/// </summary>
		private GameObject createCard (TroopInfo troop)
		{
			GameObject obj = Instantiate(unitUpgradeCard) as GameObject;
			
			UILabel atk = ControlCollection.getControlChildByName (obj, "AtkLevel").GetComponent<UILabel>();
			UILabel def = ControlCollection.getControlChildByName (obj, "DefLevel").GetComponent<UILabel>();
			UILabel titleText = ControlCollection.getControlChildByName (obj, "Title").GetComponent<UILabel>();
			GameObject lockImg = ControlCollection.getControlChildByName (obj, "Lock");
			GameObject selectFrame = ControlCollection.getControlChildByName (obj, "SelectFrame");
			
			ControlCollection.setControlImage (obj, troop.bigImage);
			
			int sumLevels = 0;
			UnitUpgrade nextAtkUpgrade = new UnitUpgrade ();
			Research researchAtk = CommonHelper.getUnitUpgradeResearch (troop.id, 1);
			// The label stays empty, the level-one research is fetched through the third argument,
			// and its upgrade becomes the next one.
			if (researchAtk == null) {
				atk.text = string.Empty;
				// for creating reseachAtk if user not have this upgrade
				researchAtk = CommonHelper.getUnitUpgradeResearch (troop.id, 1, 1);
				nextAtkUpgrade = researchAtk.getUpgrade();
			} else {
				nextAtkUpgrade = researchAtk.getUpgrade ();
				// Bonus is a fraction rounded to two places and shown as a percent; for example,
				// 0.25 shows as (+25%).
				atk.text = TextConstants.ATTACK() + " " + nextAtkUpgrade.upgradeLevel + "(+" + System.Math.Round(nextAtkUpgrade.bonus, 2) * 100 + "%)";
				sumLevels += nextAtkUpgrade.upgradeLevel;
				// After labelling the current level, moves to the next upgrade and its research,
				// which the lock checks below use.
				nextAtkUpgrade = researchAtk.getUpgrade().getNextUpgrade();
				researchAtk = nextAtkUpgrade.getUnitUpgradeResearch ();
			}
			
			UnitUpgrade nextDefUpgrade = new UnitUpgrade ();
			Research researchDef = CommonHelper.getUnitUpgradeResearch (troop.id, 2);
			if (researchDef == null) {
				def.text = string.Empty;
				researchDef = CommonHelper.getUnitUpgradeResearch (troop.id, 2, 1);
				nextDefUpgrade = researchDef.getUpgrade();
			} else {
				nextDefUpgrade = researchDef.getUpgrade ();
				def.text = TextConstants.DEFENCE() + " " + nextDefUpgrade.upgradeLevel + "(+" + System.Math.Round(nextDefUpgrade.bonus, 2) * 100 + "%)";
				sumLevels += nextDefUpgrade.upgradeLevel;
				nextDefUpgrade = researchDef.getUpgrade().getNextUpgrade();
				researchDef = nextDefUpgrade.getUnitUpgradeResearch ();
			}
			
			// Title carries the sum of both levels; for example, attack 2 and defence 1 give level
			// 3, and a troop with neither shows its plain name.
			if (sumLevels == 0) {
				titleText.text = troop.name;
			} else {
				titleText.text = troop.name + " (" + TextConstants.LEVEL() + " " + sumLevels + ")";
			}
			
			NGUITools.SetActive(obj, true);
			NGUITools.SetActive(selectFrame, false);
			
			Dictionary<int, int> modelResAtk = researchAtk.checkRestrictions ();
			if (modelResAtk == null || modelResAtk.Count == 0) {
				NGUITools.SetActive(lockImg, false);
				ControlCollection.setLockControlGray(obj, false);
			} else {
				NGUITools.SetActive(lockImg, true);
				ControlCollection.setLockControlGray(obj, true);
			}
			
			// This block sets the lock either way, so its result replaces the attack check's; the
			// academy checks below can only add a lock.
			Dictionary<int, int> modelResDef = researchDef.checkRestrictions ();
			if (modelResDef == null || modelResDef.Count == 0) {
				NGUITools.SetActive(lockImg, false);
				ControlCollection.setLockControlGray(obj, false);
			} else {
				NGUITools.SetActive(lockImg, true);
				ControlCollection.setLockControlGray(obj, true);
			}
			
			if (warAcademy == null) {
				NGUITools.SetActive(lockImg, true);
				ControlCollection.setLockControlGray(obj, true);
			} else if (warAcademy.getBuildingInfo().isLastLevel())	{
				NGUITools.SetActive(lockImg, true);
				ControlCollection.setLockControlGray(obj, true);
			} else if (nextAtkUpgrade.upgradeLevel - 1 + (nextDefUpgrade.upgradeLevel - 1 ) >= warAcademy.buildingLevel){
				NGUITools.SetActive(lockImg, true);
				ControlCollection.setLockControlGray(obj, true);
			}
			
			// The frame's index matches the card's position in the slider.
			selects.Add(selectFrame);
			ControlCollection.setOnClick(obj, new ISelectUnitInUpgradeUnitWindow(troop, selectFrame));
			return obj;
		}
		
		/// <summary>
		/// Fills the upgrade details and footer for one troop and highlights its card frame. The
		/// footer is decided in stages, and later stages can override earlier ones: running
		/// research, then war academy limits, then building restrictions and resources.
		/// </summary>
		public void setInfoAboutTroop(TroopInfo troop, GameObject selectFrame) {
			
			foreach (var select in selects) {
				if (select == selectFrame) {
					NGUITools.SetActive (select, true);
				} else {
					NGUITools.SetActive (select, false);
				}
			}
			
			UnitUpgrade nextAtkUpgrade = new UnitUpgrade ();
			Research researchAtk = CommonHelper.getUnitUpgradeResearch (troop.id, 1);
			// Unlike createCard, an existing research moves to its next upgrade straight away, so
			// the buttons show the level that would be started.
			if (researchAtk == null) {
				researchAtk = CommonHelper.getUnitUpgradeResearch (troop.id, 1, 1);
				nextAtkUpgrade = researchAtk.getUpgrade();
			} else {
				nextAtkUpgrade = researchAtk.getUpgrade ().getNextUpgrade();
				researchAtk = nextAtkUpgrade.getUnitUpgradeResearch ();
			}
			atkPercent.text = "(+" + System.Math.Round(nextAtkUpgrade.bonus, 2) * 100 + "%)";
			atkLevelBtn.text = nextAtkUpgrade.upgradeLevel + "";
			
			UnitUpgrade nextDefUpgrade = new UnitUpgrade ();
			Research researchDef = CommonHelper.getUnitUpgradeResearch (troop.id, 2);
			if (researchDef == null) {
				researchDef = CommonHelper.getUnitUpgradeResearch (troop.id, 2, 1);
				nextDefUpgrade = researchDef.getUpgrade();
			} else {
				nextDefUpgrade = researchDef.getUpgrade ().getNextUpgrade();
				researchDef = nextDefUpgrade.getUnitUpgradeResearch ();
			}
			defPercent.text = "(+" + System.Math.Round(nextDefUpgrade.bonus, 2) * 100 + "%)";
			defLevelBtn.text = nextDefUpgrade.upgradeLevel + "";
			
			// Iron, silver and time all come from the attack research.
			UnitUpgradeCost costAtk = researchAtk.getUpgradeCost();
			iron.text = costAtk.costIron + "";
			silver.text = costAtk.costSilver + "";
			
			time.text = CommonHelper.getOutputDuration(costAtk.getTime ());
			
			// A resource short of the cost is coloured red.
			if (costAtk.costSilver > GameState.currentCity.StoredSilver) {
				silver.color = CommonHelper.convertColor (255, 0, 0);
			} else {
				silver.color = CommonHelper.convertColor (255, 255, 255);
			}
			
			if (costAtk.costIron > GameState.currentCity.StoredIron) {
				iron.color = CommonHelper.convertColor (255, 0, 0);
			} else {
				iron.color = CommonHelper.convertColor (255, 255, 255);
			}
			
			// Only the first research event is examined, and the normal footer is hidden whenever
			// any research is running.
			if (GameState.currentCity.researchEvents != null && GameState.currentCity.researchEvents.Count > 0) {
				Research research = GameState.currentCity.researchEvents.Keys.First();
				ResearchingEvent re = (ResearchingEvent)GameState.currentCity.researchEvents.Values.First ();
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(progressFooter, true);
				// == compares the running research with this troop's next attack or defence
				// research.
				if (researchAtk == research || researchDef == research) {
				NGUITools.SetActive(progressFrame, true);
				NGUITools.SetActive(restrictionPanel, false);
					// Event times are in milliseconds; for example, start 1,000,000, finish
					// 1,600,000 and server time 1,300,000 give full 600, passed 300 and 300
					// seconds left.
					progress.full = (int)(re.finishTime - re.startTime)/1000;
					progress.passed = (int)(ServerTimer.getCurrentServerTime() - re.startTime)/1000;
					progressTime.time = progress.full - progress.passed;
					progressTime.start();
					progress.start();
				} else {
					NGUITools.SetActive(progressFrame, false);
					NGUITools.SetActive(restrictionPanel, true);
					restrictionText.text = TextConstants.RESEARCH_IS_GOING();
				}
			} else {
				NGUITools.SetActive(footer, true);
				NGUITools.SetActive(progressFooter, false);
			}
			
			// The academy checks run after the research check and replace its footer with a
			// message. This happens when the academy is missing, at its last level, or already
			// matched by the upgrades done, counted as in createCard.
			if(warAcademy == null){
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(progressFooter, true);
				NGUITools.SetActive(progressFrame, false);
				NGUITools.SetActive(restrictionPanel, true);
				restrictionText.text = TextConstants.BUILD_WAR_ACADEMY();
			} else if (warAcademy.getBuildingInfo().isLastLevel())	{
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(progressFooter, true);
				NGUITools.SetActive(progressFrame, false);
				NGUITools.SetActive(restrictionPanel, true);
				restrictionText.text = TextConstants.IS_LAST_LEVEL();
			} else if (nextAtkUpgrade.upgradeLevel - 1 + (nextDefUpgrade.upgradeLevel - 1 ) >= warAcademy.buildingLevel){
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(progressFooter, true);
				NGUITools.SetActive(progressFrame, false);
				NGUITools.SetActive(restrictionPanel, true);
				restrictionText.text = TextConstants.UPGRADE_WAR_ACADEMY();
				
			} else {
				List<string> restrictions = new List<string>();
				List<BuildingInfo> buildingRestrictions = new List<BuildingInfo>();
				// A start button is bound only for an unrestricted research. A restricted one adds
				// its required buildings to the message, skipping buildings already listed from
				// the other research.
				Dictionary<int, int> modelResAtk = researchAtk.checkRestrictions ();
				if (modelResAtk == null || modelResAtk.Count == 0) {
					ControlCollection.setOnClick(upgradeAttackBtn, new  IUnitUpgradeStartClick(warAcademy.id, researchAtk.id, upgradeAttackBtn));
					ControlCollection.setControlColored (upgradeAttackBtn);
				} else {
					NGUITools.SetActive(footer, false);
					NGUITools.SetActive(progressFooter, true);
					NGUITools.SetActive(progressFrame, false);
					NGUITools.SetActive(restrictionPanel, true);
					foreach (var idLvl in modelResAtk) {
						BuildingInfo bi = CommonHelper.getBuildingInfoByLevelAndType(idLvl.Key, idLvl.Value);
						if (!buildingRestrictions.Contains(bi)) {
							buildingRestrictions.Add(bi);
						}
					}
				}
				
				Dictionary<int, int> modelResDef = researchDef.checkRestrictions ();
				if (modelResDef == null || modelResDef.Count == 0) {
					ControlCollection.setOnClick(upgradeDefenceBtn, new  IUnitUpgradeStartClick(warAcademy.id, researchDef.id, upgradeDefenceBtn));
					ControlCollection.setControlColored (upgradeDefenceBtn);
				} else {
					NGUITools.SetActive(footer, false);
					NGUITools.SetActive(progressFooter, true);
					NGUITools.SetActive(progressFrame, false);
					NGUITools.SetActive(restrictionPanel, true);
					foreach (var idLvl in modelResDef) {
						BuildingInfo bi = CommonHelper.getBuildingInfoByLevelAndType(idLvl.Key, idLvl.Value);
						if (!buildingRestrictions.Contains(bi)) {
							buildingRestrictions.Add(bi);
						}
					}
				}
				foreach (var br in buildingRestrictions) {
					restrictions.Add(br.buildingName + " " + string.Format (TextConstants.TH_LEVEL() , br.level));
				}
				
				
				// A header line comes first, then one required building per line; the text is left
				// untouched when nothing is required.
				if (restrictions.Count > 0) {
					string restriction = TextConstants.RESTRICTION_TEXT();
					for (int i = 0; i < restrictions.Count; i++) {
						restriction += "\n" + restrictions[i];
					}
					restrictionText.text = restriction;
				}
				// Affordability is checked on the attack research alone, and when it fails both
				// buttons open the premium prompt instead.
				if (!GameState.currentCity.resourceEnough(researchAtk)) {
					ControlCollection.setOnClick (upgradeAttackBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(),TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10)));
					ControlCollection.setOnClick (upgradeDefenceBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(),TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10)));
				}
			}

		}
	}
}
