/*
 * Builds the citadel's ministry list. show hides the other clan hall tabs, sets the header and
 * calls update, which refills the slider with one card per ministry type. update first works out
 * free build points from the type-35 building's level and the levels of every other built
 * building. It then merges built ministries with level-1 server entries and gives a countdown card
 * to each type in the build queue and a status card to the rest. All game state is read from
 * GameState.currentUser's clan and clan hall; the fields only hold scene objects found once in the
 * constructor.
 */
using System.Collections.Generic;
using feudals2;
using UnityEngine;

namespace feudals2
{
	
	class MinistryBuildControl : AnimatedControlWithHeader
	{

		/// <summary>
		/// Template instantiated once per card by both card builders.
		/// </summary>
		private GameObject cardPrefab;
		private UIScrollView scrollView;
		private UIApexSlider slider;
		private UILabel description;

		private GameObject footer;


		public MinistryBuildControl() : base()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("MinistryBuild");
			this.header = ControlCollection.getInstance().getNamedGO("Header4");
			GameObject ch = ControlCollection.getControlChildByName(cntrl,"Scroll View");
			scrollView = ch.GetComponent<UIScrollView>();
			
			// Taken from the same Scroll View object as scrollView; update clears and refills it
			// on every call.
			slider = ch.GetComponent<UIApexSlider>();
			
			
			cardPrefab = ControlCollection.getInstance().getNamedGO("MinistryBuildCard");
			description = getChildByName("Description").GetComponent<UILabel>();

			footer = ControlCollection.getControlChildByName(cntrl,"Footer");
			CommonHelper.moveBottomScreen(footer,cntrl.transform.localPosition.y);
		}

		public void show(IClick myClick,IClick parentClick, int showType){
			// The ClanHallArmy, ClanHall and ClanHallBonuses controls are hidden with mode 2
			// before this control is shown, so the sibling tabs are not left open beside it. The
			// header and card list are rebuilt on every show.
			AnimatedControlWithHeader clanHallArmy = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallArmy");
			clanHallArmy.hide(2);
			AnimatedControlWithHeader clanHall = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHall");
			clanHall.hide(2);
			AnimatedControlWithHeader clanHallBonuses = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallBonuses");
			clanHallBonuses.hide(2);
			base.show(myClick,parentClick,showType);
			setHeader();
			update();

		}


		/// <summary>
		/// Returns one BuildingInfo per ministry type, keyed by buildingType, and leaves type 35
		/// out of both passes. Built buildings go in first, at their current level; level-1 server
		/// entries then fill in only the types not yet built. Dictionary.Add throws on a repeated
		/// key, so the first loop needs at most one built building per type, while the second loop
		/// guards with ContainsKey. Example: type 40 built at level 3, plus level-1 server entries
		/// for types 40 and 41, gives {40: level 3, 41: level 1}.
		/// </summary>
		private static Dictionary<int, BuildingInfo> createAvalibleMinistryList()
		{
			Dictionary<int, BuildingInfo> avalibleList = new Dictionary<int, BuildingInfo>();
			foreach (ObjectPosition position in GameState.currentUser.clanHall.buildings)
			{
				if (position.getBuildingInfo().forCitadel && position.getBuildingInfo().buildingType != 35)
				{
					avalibleList.Add(position.getBuildingInfo().buildingType, position.getBuildingInfo());
				}
			}
			foreach (BuildingInfo buildingInfo in GameState.ServerBuildingList.Values)
			{
				if (buildingInfo.forCitadel && buildingInfo.buildingType != 35)
				{
					if (buildingInfo.level == 1 && !avalibleList.ContainsKey(buildingInfo.buildingType))
					{
						avalibleList.Add(buildingInfo.buildingType, buildingInfo);
					}
				}
			}
			return avalibleList;
		}


		/// <summary>
		/// Maps each building type to its queued construction entry. It looks each queued
		/// buildingId up in ServerBuildingList, and an id missing from that list throws
		/// KeyNotFoundException. Entries of type 35 are skipped, and two queued entries of the same
		/// type would make Add throw.
		/// </summary>
		private static Dictionary<int, City.BuildingQueueElement> createAvalibaleMinistryQueue()
		{
			Dictionary<int, City.BuildingQueueElement> avalibleList = new Dictionary<int, City.BuildingQueueElement>();
			foreach (City.BuildingQueueElement element in GameState.currentUser.clanHall.buildingQueue)
			{
				if (GameState.ServerBuildingList[element.buildingId].buildingType != 35)
				{
					avalibleList.Add(GameState.ServerBuildingList[element.buildingId].buildingType,element);
				}
			}
			return avalibleList;
		}

		public override void update(){
			base.update();
			slider.indent = 20;
			slider.clear();
			// clear and init run before any addBlock, so the list is rebuilt from current state on
			// each update.
			slider.init();

			// Build points are the type-35 building's level minus the sum of all other built
			// levels, floored at zero. Example: type 35 at level 6 with others at levels 2 and 3
			// gives 1 point; others at 4 and 3 give 0. If several type-35 entries exist, the last
			// one seen wins.
			int citadelLevel = 0;
			int minLevelSum = 0;
			foreach (ObjectPosition position in GameState.currentUser.clanHall.buildings)
			{
				BuildingInfo buildingInfo = position.getBuildingInfo();
				if (buildingInfo.buildingType == 35)
				{
					citadelLevel = buildingInfo.level;
				}
				else
				{
					minLevelSum += buildingInfo.level;
				}
				
			}
			int points = System.Math.Max(0,citadelLevel - minLevelSum);
			// The clan leader and other members get different description formats, both filled
			// with the same point count.
			if (GameState.currentUser.id == GameState.currentUser.clan.leaderId)
			{
				description.text = string.Format(TextConstants.BUILD_MINISTRIES(), points);
			}else
			{
				description.text = string.Format(TextConstants.BUILD_MINISTRIES2(), points);
			}

			
			Dictionary<int, BuildingInfo> avalibleList = createAvalibleMinistryList();
			Dictionary<int, City.BuildingQueueElement> avalibleQueue = createAvalibaleMinistryQueue();

			// Types with a queue entry get the countdown card. All others get the status card,
			// which also needs points to choose its click handler. Each block is named "card" plus
			// binName.
			foreach (BuildingInfo building in avalibleList.Values)
			{
				if (avalibleQueue.Count > 0 && avalibleQueue.ContainsKey(building.buildingType))
				{
					City.BuildingQueueElement element = avalibleQueue[building.buildingType];
					slider.addBlock(createBuildGameCard(building,element), "card" + building.binName);
				}else
				{
					slider.addBlock(createGameCard(building,points), "card" + building.binName);
				}
			}
		}
		

		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(this.header, this);
				
			// Four tabs, each paired with a click handler. The Ministries slot gets null because
			// this control is that tab, and selectHeader marks it as selected.
			string[] headers = new string[]
			{
				TextConstants.INFO(),
				TextConstants.ARMY(),
				TextConstants.MINISTRIES(),
				TextConstants.BONUSES()
			};
			int clanHallId = GameState.currentUser.clan.clanHallId;
			IClick[] clicks = new IClick[]
			{
				new IOpenClanHallClick(parentClick,clanHallId,11),
				new IOpenClanHallArmyClick(parentClick,11),
				null,
				new IOpenClanHallBonusesClick(parentClick,11)
			};
				
			ControlHelper.setHeader(this.header, TextConstants.CLAN_CITADEL(), headers, clicks);
				
			ControlHelper.selectHeader(header, 3);
		}


		/// <summary>
		/// Reddens a cost label when the store holds less than the cost, and otherwise restores the
		/// fixed default colour.
		/// </summary>
		private void setRedText(UILabel label, bool value)
		{
			if (value)
			{
				label.color = CommonHelper.convertColor(220, 26, 26);
			}else
			{
				label.color = CommonHelper.convertColor(109, 70, 1);
			}
		}

		/// <summary>
		/// Card for a ministry type that is currently being built. Only the progress panel is
		/// shown, and clicking opens the ministry's detail view.
		/// </summary>
		private GameObject createBuildGameCard(BuildingInfo b, City.BuildingQueueElement be)
		{
			GameObject card = Object.Instantiate(cardPrefab) as GameObject;
			
			GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
			UILabel title = ControlCollection.getControlChildByName(card, "Title").GetComponent<UILabel>();
			UILabel level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
			GameObject statsPanel = ControlCollection.getControlChildByName(card, "Panel");
			GameObject progressPanel = ControlCollection.getControlChildByName(card, "ProgressPanel");
			GameObject ministrPanel = ControlCollection.getControlChildByName(card, "MinistrPanel");
			
			
			ControlCollection.setOnClick(card, new IOpenMinistryControlClick(myClick,b));
			
			UICountDown time = ControlCollection.getControlChildByName(card, "BuildTime").GetComponent<UICountDown>();
			UIProgress progress = ControlCollection.getControlChildByName(card, "Progress").GetComponent<UIProgress>();
			
			ControlCollection.setControlImage(icon, b.buildingImageName);
			icon.transform.localScale = new Vector3(0.6f,0.6f,1);
			title.text = b.buildingName;
			level.text = "" + b.level;
			
			
			
			NGUITools.SetActive(ministrPanel,false);
			NGUITools.SetActive(statsPanel,false);
			NGUITools.SetActive(progressPanel,true);

			// Queue times are milliseconds, divided by 1000 into seconds. Example: startTime 0,
			// finishTime 120000 and server time 30000 give full 120, passed 30 and a 90-second
			// countdown.
			progress.full = (int)(be.finishTime - be.startTime)/1000;
			progress.passed = (int)(ServerTimer.getCurrentServerTime() - be.startTime)/1000;
			time.time = (progress.full - progress.passed);
			time.start();
			progress.start();

			return card;
		}
		
		/// <summary>
		/// Card for a ministry type not under construction. An unbuilt type is grayed and shows its
		/// costs plus either a build button or a restriction text. A built type is coloured and
		/// shows the assigned minister and, if the ministry is active, its remaining time. The
		/// resources button's click handler is set several times, and each later setOnClick
		/// replaces the earlier one.
		/// </summary>
		private GameObject createGameCard(BuildingInfo b,int points)
		{
			GameObject card = Object.Instantiate(cardPrefab) as GameObject;

			GameObject statsPanel = ControlCollection.getControlChildByName(card, "Panel");
			GameObject ministrPanel = ControlCollection.getControlChildByName(card, "MinistrPanel");

			GameObject enter = ControlCollection.getControlChildByName(card, "Enter");
			GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
			UILabel title = ControlCollection.getControlChildByName(card, "Title").GetComponent<UILabel>();
		
			GameObject levelIcon = ControlCollection.getControlChildByName(card, "LevelIcon");
			UILabel level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
			UILabel time = ControlCollection.getControlChildByName(card, "Time").GetComponent<UILabel>();
			
			UILabel silver = ControlCollection.getControlChildByName(statsPanel, "Silver").GetComponent<UILabel>();
			UILabel stone = ControlCollection.getControlChildByName(statsPanel, "Stone").GetComponent<UILabel>();
			UILabel wood = ControlCollection.getControlChildByName(statsPanel, "Wood").GetComponent<UILabel>();
			UILabel iron = ControlCollection.getControlChildByName(statsPanel, "Iron").GetComponent<UILabel>();

			GameObject resources = ControlCollection.getControlChildByName(statsPanel, "ForRes");
			GameObject restrictionPanel = ControlCollection.getControlChildByName(card, "RestrictionPanel");
			UILabel restrictionText = ControlCollection.getControlChildByName(restrictionPanel, "RestrictionText").GetComponent<UILabel>();

			GameObject noMinistrPanel = ControlCollection.getControlChildByName(ministrPanel, "MinistrExpl");
			GameObject yesMinistrPanel = ControlCollection.getControlChildByName(ministrPanel, "MPanel");
			UILabel minisrName = ControlCollection.getControlChildByName(yesMinistrPanel, "MinistrName").GetComponent<UILabel>();
			UILabel workState = ControlCollection.getControlChildByName(yesMinistrPanel, "WorkState").GetComponent<UILabel>();
			UICountDown timeM = ControlCollection.getControlChildByName(yesMinistrPanel, "Timer").GetComponent<UICountDown>();

			bool notEnoth = false;
			
			ControlCollection.setControlImage(icon, b.buildingImageName);
			ControlCollection.setOnClick(card, new IOpenMinistryControlClick(myClick,b));
			ControlCollection.setOnClick(enter, new IOpenMinistryControlClick(myClick,b));
			
			Clan.Member member = GameState.currentUser.clan.getMemberByUserId(GameState.currentUser.id);
			// Whether the ministry is built is decided by an exact buildingId match in the clan
			// hall, not by its type.
			if (!GameState.currentUser.clanHall.buildings.Exists(x => x.getBuildingInfo().buildingId == b.buildingId))
			{

				ControlCollection.setOnClick(resources, new IBuildMinistryClick(b,GameState.currentUser.clan.clanHallId));
				ControlCollection.setControlGray(card, true);

				NGUITools.SetActive(levelIcon, false);

				NGUITools.SetActive(statsPanel, true);
				NGUITools.SetActive(ministrPanel, false);
				// Any queue entry blocks a new build. Even then, a rang below 10 shows the
				// leader-only text instead of the queue-full text.
				if (GameState.currentUser.clanHall.buildingQueue.Count > 0)
				{
					NGUITools.SetActive(resources, false);
					NGUITools.SetActive(restrictionPanel, true);
					if (member.rang < 10){
						restrictionText.text = TextConstants.ONLY_LEADER_CAN_BUILD();
					}else
					{
						restrictionText.text = TextConstants.BUILDING_QUEUE_FILLED();
					}
				}else if (member.rang < 10)
				{
					NGUITools.SetActive(resources, false);
					NGUITools.SetActive(restrictionPanel, true);
					restrictionText.text = TextConstants.ONLY_LEADER_CAN_BUILD();
				}else
				{
					NGUITools.SetActive(resources, true);
					NGUITools.SetActive(restrictionPanel, false);
				}
			}else
			{
				ControlCollection.setControlColored(card);
				NGUITools.SetActive(levelIcon, true);

				NGUITools.SetActive(resources, false);
				NGUITools.SetActive(restrictionPanel, false);
				NGUITools.SetActive(statsPanel, false);
				
				NGUITools.SetActive(ministrPanel, true);
				// Null when nobody holds this ministry post; then only the explanation panel is
				// shown.
				Clan.Member ministr = GameState.currentUser.clan.getMinistrByMinistryType(b.buildingType);

				
				
				if (ministr == null)
				{
					NGUITools.SetActive(yesMinistrPanel, false);
					NGUITools.SetActive(noMinistrPanel, true);
				}else
				{
					NGUITools.SetActive(yesMinistrPanel, true);
					NGUITools.SetActive(noMinistrPanel, false);
					minisrName.text = ministr.userName;

					if (GameState.currentUser.clan.ministryActivate.ContainsKey(b.buildingType))
					{
						
						Clan.MinistryActivate min = GameState.currentUser.clan.ministryActivate[b.buildingType];
						// Remaining seconds reduce to finishTime minus the current server time.
						// Example: start 100, finish 400 and now 250 give 400-100-(250-100)=150.
						timeM.time =  min.finishTime - min.startTime - 
							(ServerTimer.CurrentServerTimeInSecond - min.startTime ); 
						timeM.start();
						NGUITools.SetActive(timeM.gameObject, true);
						
						
						workState.text = TextConstants.WORKS2();
						workState.color = CommonHelper.convertColor(1, 50, 32);
						timeM.gameObject.GetComponent<UILabel>().color = CommonHelper.convertColor(1, 50, 32);
					}else
					{
						NGUITools.SetActive(timeM.gameObject, false);
						
						workState.text = TextConstants.DONT_WORKS2();
						workState.color = CommonHelper.convertColor(255, 0, 0);
					}
				}
				
			}
			
			
			ControlCollection.setControlImage(icon, b.buildingImageName);
			icon.transform.localScale = new Vector3(0.6f,0.6f,1);
			title.text = b.buildingName;
			level.text = "" + b.level;
			// The cast applies to productivityAmount before the multiply by 60, so any fractional
			// part is dropped first.
			time.text = CommonHelper.getOutputDuration((int) b.productivityAmount * 60 );
			City clanHall = GameState.currentUser.clanHall;
			// Each of the four costs is checked against the clan hall store. Any shortfall reddens
			// that label and sets notEnoth, which later swaps the build handler for a
			// not-enough-resources notice.
			if (b.Cost[CommonConstants.items[2003]] > clanHall.store.get(CommonConstants.items[2003]))
			{
				setRedText(stone,true);
				notEnoth = true;
			}else
			{
				setRedText(stone,false);
			}

			if (b.Cost[CommonConstants.items[2002]] > clanHall.store.get(CommonConstants.items[2002]))
			{
				setRedText(wood,true);
				notEnoth = true;
			}else
			{
				setRedText(wood,false);
			}

			if (b.Cost[CommonConstants.items[2008]] > clanHall.store.get(CommonConstants.items[2008]))
			{
				setRedText(silver,true);
				notEnoth = true;
			}else
			{
				setRedText(silver,false);
			}

			if (b.Cost[CommonConstants.items[2004]] > clanHall.store.get(CommonConstants.items[2004]))
			{
				setRedText(iron,true);
				notEnoth = true;
			}else
			{
				setRedText(iron,false);
			}

			// Costs above 1000 are shown in truncated thousands with a K. Example: 2500 shows as
			// 2K, while 999 and 1000 are shown as they are.
			string value = b.Cost[CommonConstants.items[2003]] + "";
			if(b.Cost[CommonConstants.items[2003]] > 1000){
				value = (int)(b.Cost[CommonConstants.items[2003]]/1000) + "K";
			}
			stone.text = value;
			
			value = b.Cost[CommonConstants.items[2002]] + "";
			if(b.Cost[CommonConstants.items[2002]] > 1000){
				value = (int)(b.Cost[CommonConstants.items[2002]]/1000) + "K";
			}
			wood.text = value;
			
			
			value = b.Cost[CommonConstants.items[2008]] + "";
			if(b.Cost[CommonConstants.items[2008]] > 1000){
				value = (int)(b.Cost[CommonConstants.items[2008]]/1000) + "K";
			}
			silver.text = value;
			
			value = b.Cost[CommonConstants.items[2004]] + "";
			if(b.Cost[CommonConstants.items[2004]] > 1000){
				value = (int)(b.Cost[CommonConstants.items[2004]]/1000) + "K";
			}
			iron.text = value;

			// The order of the next steps sets the final handler. The affordability handler is set
			// first, zero points then overrides it with an upgrade prompt, and a last-level
			// building hides the button entirely.
			AssistantSmallControl panel = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			if (notEnoth)
			{
				ControlCollection.setOnClick(resources, new IOpenAssistantSmallClick(TextConstants.CLAN_HALL_NOT_ENOUGH_RES(), TextConstants.CLOSE(), new ICloseClick(panel, false)));
			}else
			{
				ControlCollection.setOnClick(resources, new IBuildMinistryClick(b,GameState.currentUser.clan.clanHallId));
			}

			if (points <= 0)
			{
				int clanHallId = GameState.currentUser.clan.clanHallId;
				// The upgrade button in the prompt opens the clan hall view, using this card's own
				// click as its myClick.
				ControlCollection.setOnClick(resources, new IOpenAssistantSmallClick(TextConstants.CLAN_HALL_UPGRADE(), TextConstants.CLOSE(), TextConstants.UPGRADE(), new ICloseClick(panel, false), new IOpenClanHallClick(myClick, clanHallId, 10)));
			}

			if (b.isLastLevel())
			{
				NGUITools.SetActive(resources,false);
			}

			return card;
		}
	}
}
