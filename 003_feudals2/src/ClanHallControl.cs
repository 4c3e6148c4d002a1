/*
 * Shows the citadel info tab: stored resources, gems, clan gold, owner and clan name, a capture
 * countdown and an upgrade footer for the citadel building. show handles showType and sets the
 * header; update fills the labels from GameState.currentUser.clanHall and then picks one of four
 * footers. The upgrade footer exists only for the clan leader below the last level. There,
 * setResourceGrid builds a grid of required amounts and reports whether the stock covers them, and
 * the building queue decides whether a progress bar replaces the upgrade button. resourceGrid is
 * shared with setActiveFooter, which destroys it for every footer except the resource one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{
	internal class ClanHallControl : AnimatedControlWithHeader
	{	
		//переменные окна
		private UILabel foodCount;
		private UILabel stoneCount;
		private UILabel woodCount;
		private UILabel ironCount;
		private UILabel silverCount;
		private UILabel bloodCount;
		
		private UILabel yellowCount;
		private UILabel blueCount;
		private UILabel greenCount;
		private UILabel whiteCount;
		private UILabel blackCount;
		private UILabel crystalCount;
		
		private UILabel level;
		private UILabel coord;
		private UILabel owner;
		private UILabel clan;
		private UICountDown time;
		private GameObject avatar;
		private GameObject forResButton;
		private GameObject sendFood;
		private GameObject sendStuff;
		
		private UILabel upgradeLevel;
		
		private UILabel info;
		
		//переменные footer
		private GameObject progressFrame;
		private UICountDown progressTime;
		private UIProgress progress;
		
		private GameObject restrictionPanel;
		
		/// <summary>
		/// Footer modes for setActiveFooter; RES_FOOTER is the only one that keeps resourceGrid.
		/// </summary>
		const int RES_FOOTER				= 1;
		const int PROGRESS_FOOTER			= 2;
		const int EMPTY_FOOTER				= 3;
		const int RESTRICTION_FOOTER 		= 4;
		
		private GameObject greenBack;
		
		private UILabel lvlLabel;
		
		/// <summary>
		/// Grid built by setResourceGrid; it is replaced on each leader update and destroyed by the
		/// non-resource footers.
		/// </summary>
		private GameObject resourceGrid;		
		
		public ClanHallControl()
			: base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanHall");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			sendFood = getChildByName("SendFood");
			sendStuff = getChildByName("SendStuff");
			foodCount = getChildByName("FoodCount").GetComponent<UILabel>();
			stoneCount = getChildByName("StoneCount").GetComponent<UILabel>();
			woodCount = getChildByName("WoodCount").GetComponent<UILabel>();
			ironCount = getChildByName("IronCount").GetComponent<UILabel>();
			silverCount = getChildByName("SilverCount").GetComponent<UILabel>();
			bloodCount = getChildByName("BloodCount").GetComponent<UILabel>();
			
			yellowCount = getChildByName("YellowCount").GetComponent<UILabel>();
			blueCount = getChildByName("BlueCount").GetComponent<UILabel>();
			greenCount = getChildByName("GreenCount").GetComponent<UILabel>();
			whiteCount = getChildByName("WhiteCount").GetComponent<UILabel>();
			blackCount = getChildByName("BlackCount").GetComponent<UILabel>();
			crystalCount = getChildByName("CrystalCount").GetComponent<UILabel>();
			
			avatar = getChildByName("Avatar");
			coord = getChildByName("Coord").GetComponent<UILabel>();
			owner = getChildByName("Owner").GetComponent<UILabel>();
			clan = getChildByName("Clan").GetComponent<UILabel>();
			time = getChildByName("Time").GetComponent<UICountDown>();
			forResButton = getChildByName("ForRes");
			
			upgradeLevel = getChildByName("UpgradeLevel").GetComponent<UILabel>();
			
			info = getChildByName("Info").GetComponent<UILabel>();
			
			progressFrame = getChildByName("ProgressFrame");
			progressTime = getChildByName("ProgressTime").GetComponent<UICountDown>();
			progress = getChildByName("Progress").GetComponent<UIProgress>();

			restrictionPanel = getChildByName("RestrictionPanel");

			lvlLabel = getChildByName("LvlCitadel").GetComponent<UILabel>();

			GameObject scrollGo = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			
			CommonHelper.aspectRatioResizePanel(scrollGo.GetComponent<UIPanel>(), 2);

			greenBack = getChildByName("GreenBack");
		}
		
		public void show(IClick myClick, IClick parentClick, int showType)
		{
			// 10 hides every control except UserProfile1; 11, the value the sibling tabs pass,
			// hides only those tabs; 12, 13 and any other value hide nothing.
			switch (showType)
			{
			    case 10:          
					ControlHelper.hideAllControlsExcept("UserProfile1");      
			            break;
			    case 11:
					AnimatedControlWithHeader control1 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallArmy");
					control1.hide(2);
					AnimatedControlWithHeader control2 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallBonuses");
					control2.hide(2);
					AnimatedControlWithHeader control3 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("MinistryBuild");
					control3.hide(2);
			            break;
			    case 12:
			            break;
			    case 13:
			            break;
			}
			base.show(myClick, parentClick, showType);
			setHeader();
		}
		
		/// <summary>
		/// Returns the first building of type 35, or null; update stops early on null.
		/// </summary>
		private ObjectPosition getClanHallBuilding()
		{
			foreach (ObjectPosition building in GameState.currentUser.clanHall.buildings)
			{
				if (building.getBuildingInfo().buildingType == 35)
					return building;
			}
			return null;
		}
		
		/// <summary>
		/// Applies the same type test to the build queue, resolving each queued buildingId through
		/// ServerBuildingList.
		/// </summary>
		private static City.BuildingQueueElement getClanHallInBuildingQueue()
		{
			foreach (City.BuildingQueueElement building in GameState.currentUser.clanHall.buildingQueue)
			{
				if (GameState.ServerBuildingList[building.buildingId].buildingType == 35)
					return building;
			}
			return null;
		}
		
		public override void update()
		{
			base.update();
			if (GameState.currentUser.clanHall == null)
			{
				hide();
				return;
			}
			City citadel = GameState.currentUser.clanHall;
			WorldMapTile tile = WorldMap.getTile((int)citadel.cellCoordinates.x, (int)citadel.cellCoordinates.y);
			coord.text = "(" + citadel.cellCoordinates.x + ":" + citadel.cellCoordinates.y + ")";
			owner.text = GameState.currentUser.clan.leaderName;
			clan.text = GameState.currentUser.clan.name;
			// Each label reads the citadel store with an item key taken from
			// CommonConstants.items.
			foodCount.text = citadel.store.get(CommonConstants.items[2005]).ToString();
			stoneCount.text = citadel.store.get(CommonConstants.items[2003]).ToString();
			ironCount.text = citadel.store.get(CommonConstants.items[2004]).ToString();
			woodCount.text = citadel.store.get(CommonConstants.items[2002]).ToString();
			silverCount.text = citadel.store.get(CommonConstants.items[2008]).ToString();
			bloodCount.text = citadel.store.get(CommonConstants.items[2006]).ToString();
			// An empty gems map shows zeros. Otherwise keys 1 to 5 are indexed directly, so a
			// non-empty map must hold all five or the lookup throws. Black reads key 5 and white
			// reads key 4.
			if (citadel.gems.Count == 0)
			{
				yellowCount.text = 0.ToString();
				blueCount.text = 0.ToString();
				greenCount.text = 0.ToString();
				blackCount.text = 0.ToString();
				whiteCount.text = 0.ToString();
			}
			else
			{
				yellowCount.text = citadel.gems[1].ToString();
				blueCount.text = citadel.gems[2].ToString();
				greenCount.text = citadel.gems[3].ToString();
				blackCount.text = citadel.gems[5].ToString();
				whiteCount.text = citadel.gems[4].ToString();
			}
			// crystalCount shows clan gold rather than a store value.
			crystalCount.text = GameState.currentUser.clan.clanGold.ToString();
			ControlCollection.setOnClick(sendFood, new IOpenSendResClick(1));
			ControlCollection.setOnClick(sendStuff, new IOpenGiveResToClanClick(myClick));
			// Counts down 86400 seconds from the last capture, e.g. a capture 90000 s ago gives
			// -3600, which hides greenBack and leaves the timer unstarted.
			time.time = 86400 - (ServerTimer.CurrentServerTimeInSecond - citadel.lastCaptureTime);
			if (time.time < 0.0f)
				NGUITools.SetActive(greenBack, false);
			else
			{
				NGUITools.SetActive(greenBack, true);
				time.start();
			}
			
			ObjectPosition building = getClanHallBuilding();
			BuildingInfo buildingInfo = building != null ? building.getBuildingInfo() : null;

			// Without a citadel building, the labels above stay filled but the footer keeps
			// whatever state it had before.
			if (buildingInfo == null || building == null)
				return;
			lvlLabel.text = building.buildingLevel.ToString();
			// The upgrade path is only for the clan leader while a next level exists; the next
			// level's info is indexed by buildingLevel + 1.
			if (!buildingInfo.isLastLevel() && GameState.currentUser.id == GameState.currentUser.clan.leaderId)
			{
				BuildingInfo nextLevelInfo = building.baseObject.buildingInfo[building.buildingLevel+1];
				upgradeLevel.text = string.Format(TextConstants.BUILDING_NEXT_LEVEL(), nextLevelInfo.level);
				
				// The grid is built before the footer is chosen; canUpgrade is false if any
				// required amount exceeds the stock.
				bool canUpgrade = setResourceGrid(nextLevelInfo);
				info.text = buildingInfo.buildingBriefDescription;
				int position = (int)(building.position.x * 10000 + building.position.y);
				
				// The resource footer is set first; a queued build then switches to the progress
				// footer, which destroys the grid just built.
				setActiveFooter(RES_FOOTER);
				
				bool canStart = true; // город можно улучшить
				
				City.BuildingQueueElement buildingInQueue = getClanHallInBuildingQueue();

				if (buildingInQueue != null) // город строится
				{
					setActiveFooter(PROGRESS_FOOTER);
					if (buildingInQueue != null)
					{
						canStart = false;
						// The time difference is cast, then divided by 1000, e.g. start 0, finish
						// 600000 and now 150000 give full 600, passed 150 and a countdown of 450.
						progress.full = (int)(buildingInQueue.finishTime - buildingInQueue.startTime)/1000;
						progress.passed = (int)(ServerTimer.getCurrentServerTime() - buildingInQueue.startTime)/1000;
						progressTime.time = progress.full - progress.passed;
						progressTime.start();
						progress.start();
					}					
				}
				
				// The upgrade click is bound only when resources suffice and nothing is queued.
				// When a build is queued the progress footer hides the button, so the assistant
				// message is reachable only when resources are missing.
				if (canUpgrade && canStart)
				{
					IClick clickForButton =  new IUpgradeBuildingClick(this,
					                                                  building,
					                                                  GameState.currentUser.clan.clanHallId,
					                                                  nextLevelInfo.buildingId,
					                                                  CommonConstants.CLAN_HALL_COORDS,
					                                                  forResButton);
					ControlCollection.setOnClick(forResButton, clickForButton);
				}
				else
				{
					AssistantSmallControl assistantSmall = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
					ControlCollection.setOnClick(forResButton, 
					                             new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_CLAN_HALL(),
					                                                      TextConstants.OK(),
					                                                      new ICloseClick(assistantSmall, false)));
				}
			}
			else
				if (buildingInfo.isLastLevel())
				{
					setActiveFooter(EMPTY_FOOTER);
					upgradeLevel.text = TextConstants.BUILDING_MAX_LEVEL();
				}
				else
						setActiveFooter(RESTRICTION_FOOTER);
		}
		
		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(header, this);
			string[] headerText = {TextConstants.INFO(), TextConstants.ARMY(), TextConstants.MINISTRIES(), TextConstants.BONUSES()};
			// Slot 0 is null because this is the info tab; selectHeader 1 marks it.
			IClick[] headerAction = {null, 	
									new IOpenClanHallArmyClick(parentClick, 11), new
									IOpenMinistryBuildClick(parentClick, 11),
									new IOpenClanHallBonusesClick(parentClick, 11)};
			ControlHelper.setHeader(header, TextConstants.CLAN_CITADEL(), headerText, headerAction);
			ControlHelper.selectHeader(header, 1);
		}
		
		private void setActiveFooter(int type)
		{
			// progressFrame is hidden first, so only the PROGRESS_FOOTER case turns it back on.
			NGUITools.SetActive(progressFrame, false);
			switch (type)
			{
				case RES_FOOTER:
					NGUITools.SetActive(forResButton, true);
					break;
				case PROGRESS_FOOTER:
						UnityEngine.Object.Destroy(resourceGrid);
						NGUITools.SetActive(progressFrame, true);
					NGUITools.SetActive(forResButton, false);
					break;
				case EMPTY_FOOTER:
						UnityEngine.Object.Destroy(resourceGrid);
					NGUITools.SetActive(progressFrame, false);
					NGUITools.SetActive(forResButton, false);
					break;
				case RESTRICTION_FOOTER:
						UnityEngine.Object.Destroy(resourceGrid);
					NGUITools.SetActive(progressFrame, false);
					NGUITools.SetActive(forResButton, false);
					NGUITools.SetActive(restrictionPanel, true);
					break;
			}
		}
		/// <summary>
		/// Returns true only if the citadel holds at least the needed amount of every listed gem
		/// type and of item 2008.
		/// </summary>
		private bool setResourceGrid(BuildingInfo buildingInfo)
		{
			GameObject scrollElement = ControlCollection.getControlChildByName(cntrl, "ScrollElement");

			int silver;
			buildingInfo.cost.TryGetValue(CommonConstants.items.get(2001), out silver);

			// Gem keys are checked in this display order; only types with a positive requirement
			// enter the grid and needResType.
			int[] orderType = {5, 2, 3, 4, 1};
			List<int> resourceTypes = new List<int>();
			Dictionary<int, int> needResType = new Dictionary<int, int>();
			bool canUpgrade = true;
			foreach (int type in orderType)
			{
				int value = 0;
				bool res = buildingInfo.gems.ContainsKey(type);
				if (res)
					value = buildingInfo.gems[type];
				if (res && value > 0)
				{
					needResType[type] = value;
					resourceTypes.Add(type);
				}
			}
			int crystal = 0;
			bool res2 = buildingInfo.cost.TryGetValue(CommonConstants.items.get(2008), out crystal);
			if (res2 && crystal > 0)
			{
				needResType[2008] = crystal;
				resourceTypes.Add(2008);
			}
			// 2007 is always appended without a needResType entry, so its grid slot gets no have
			// or need text in the loop below.
			resourceTypes.Add(2007);
			// The old grid is destroyed before the new one is attached; otherwise every update
			// would stack another grid under ScrollElement.
			UnityEngine.Object.Destroy(resourceGrid);
			resourceGrid = ControlHelper.createGemGrid(resourceTypes);
			NGUITools.AddChildWithoutInstantiating(scrollElement, resourceGrid);
			resourceGrid.transform.localPosition = new Vector3(-100, -400);

			City citadel = GameState.currentUser.clanHall;
			foreach (var item in needResType)
			{
				UILabel haveRes = ControlCollection.getControlChildByName(resourceGrid, item.Key.ToString()+"Have").GetComponent<UILabel>();
				UILabel needRes = ControlCollection.getControlChildByName(resourceGrid, item.Key.ToString()+"Need").GetComponent<UILabel>();
				UILabel time    = ControlCollection.getControlChildByName(resourceGrid, "Time").GetComponent<UILabel>();
				int currentValue = 0;
				// Keys of 2000 and above are items read from the store; lower keys are gems,
				// counted as 0 when absent.
				if (item.Key >= 2000)
					currentValue = (int)citadel.store.get(CommonConstants.items[item.Key]);
				else
					currentValue = citadel.gems.ContainsKey(item.Key)?citadel.gems[item.Key]:0;
				int maxValue = item.Value;
				// Example: a need of 50 against a stock of 30 turns the need label red and makes
				// the result false; equal amounts stay white.
				if (maxValue > currentValue)
				{
					needRes.color = CommonHelper.convertColor(255f, 0f, 0f);
					canUpgrade = false;
				}
				else
				{
					needRes.color = CommonHelper.convertColor(255f, 255f, 255f);
				}
				haveRes.text = currentValue.ToString();
				needRes.text = maxValue.ToString();
				// Build time is multiplied by 1000 before formatting, and the same text is written
				// on every pass.
				time.text = CommonHelper.getTimeAsString(buildingInfo.getBuildingTime() * 1000);
			}
			
			return canUpgrade;
		}
	}
}
