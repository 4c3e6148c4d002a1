/*
 * Shows one ministry's detail screen. show hides every other control, stores the chosen
 * BuildingInfo and then calls update, which reads that field throughout. update fills the title,
 * level and minister sections according to whether the ministry is built, who holds its post and
 * whether it is active. It then sets the footer from the build queue, the member's rang, the
 * resource check and the free build points. The next-level info newB, or the building itself when
 * none exists, supplies the costs, the build action and the level text.
 */
using System.Collections.Generic;
using feudals2;
using UnityEngine;

namespace feudals2
{
	class MinistryControl : Control
	{
		private GameObject header;
		private GameObject closeButton;
		private GameObject icon;
		private GameObject workButton;
		private GameObject forResButton;
		private GameObject footer;

		
		private UILabel description;
		private UILabel title;
		private UILabel ministerName;
		private GameObject ministerWorksLabel;
		private GameObject ministerWorks;
		private UILabel level;
		private UILabel time;
		private UILabel crystal;

		/// <summary>
		/// Set by show before update runs; every update reads it.
		/// </summary>
		private BuildingInfo building;
	
		/// <summary>
		/// Cost grid created by update and destroyed at the start of the next update.
		/// </summary>
		private GameObject resourceGrid;
		private GameObject progressFrame;
		private UIProgress progress;
		private UICountDown progressTime;
		private GameObject restrictionPanel;
		private UILabel restrictionText;
		private GameObject changeMinister;
		private GameObject startWork;
		private GameObject writeToMinister;
		private UILabel ministrText;
		private GameObject progressActivatePanel;
		private UIProgress progressActivate;
		private UICountDown progressActivateTime;
		
		
		public MinistryControl() : base()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("Ministry");
			
			closeButton = ControlCollection.getControlChildByName(cntrl, "Close");
			header = getChildByName("Header");
			title = getChildByName("Title").GetComponent<UILabel>();
			ministerName = getChildByName("MinisterName").GetComponent<UILabel>();
			ministerWorksLabel = getChildByName("MinisterWorksLabel");
			ministerWorks = getChildByName("MinisterWorks");
			description = getChildByName("Description").GetComponent<UILabel>();
			crystal = ControlCollection.getControlChildByName(cntrl, "CrystalCount").GetComponent<UILabel>();
			level = getChildByName("Level").GetComponent<UILabel>();
			time = getChildByName("Time").GetComponent<UILabel>();
			
			icon = ControlCollection.getControlChildByName(cntrl, "Icon");
			workButton = ControlCollection.getControlChildByName(cntrl, "Work");
			forResButton = ControlCollection.getControlChildByName(cntrl, "Upgrade");

			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			
			progressFrame = ControlCollection.getControlChildByName(footer, "ProgressFrame");
			progress = ControlCollection.getControlChildByName(progressFrame, "Progress").GetComponent<UIProgress>();
			progressTime = ControlCollection.getControlChildByName(progressFrame, "Time").GetComponent<UICountDown>();
			restrictionPanel = ControlCollection.getControlChildByName(footer, "RestrictionPanel");
			restrictionText = ControlCollection.getControlChildByName(restrictionPanel, "RestrictionText").GetComponent<UILabel>();
			
			CommonHelper.moveBottomScreen(footer,cntrl.transform.localPosition.y);

			
			changeMinister = ControlCollection.getControlChildByName(cntrl, "ChangeMinister");
			// The same "Work" child as workButton.
			startWork = ControlCollection.getControlChildByName(cntrl, "Work");
			writeToMinister = ControlCollection.getControlChildByName(cntrl, "WriteToMinister");
			ministrText = ControlCollection.getControlChildByName(cntrl, "MinistrText").GetComponent<UILabel>();
			
			progressActivatePanel = ControlCollection.getControlChildByName(cntrl, "ProgressPanel");
			progressActivate = ControlCollection.getControlChildByName(progressActivatePanel, "Progress").GetComponent<UIProgress>();
			progressActivateTime = ControlCollection.getControlChildByName(progressActivatePanel, "BuildTime").GetComponent<UICountDown>();

		}
		
		public void show(IClick myClick,IClick parentClick, BuildingInfo building){
			
			ControlHelper.hideAllControls();
			base.show(myClick,parentClick);
			this.building = building;

			ControlHelper.selectBackCloseButton(this.header, this);
			update();
		}
		
		public override void hide(){
			base.hide();
		}

		/// <summary>
		/// Same rule as the list view: the type-35 level minus the sum of the other built levels,
		/// never below zero.
		/// </summary>
		private int getBuildPoints(){
			int citadelLevel = 0;
			int minLevelSum = 0;
			foreach (ObjectPosition position in GameState.currentUser.clanHall.buildings)
			{
				BuildingInfo info = position.getBuildingInfo();
				if (info.buildingType == 35)
				{
					citadelLevel = info.level;
				}
				else
				{
					minLevelSum += info.level;
				}
				
			}
			return System.Math.Max(0, (citadelLevel - minLevelSum));
		}

		/// <summary>
		/// Building type to queued entry, skipping type 35. A buildingId missing from
		/// ServerBuildingList throws, and a repeated type makes Add throw.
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
			AssistantSmallControl panel = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			Clan.Member member = GameState.currentUser.clan.getMemberByUserId(GameState.currentUser.id);
			BuildingInfo newB = null;

			// Change-minister opens the clan list in popup type 2 with this ministry's ClanPost.
			// dicClanPost must hold the building type, or the lookup throws.
			IOpenClanListClick chClick = new IOpenClanListClick(myClick,10);
			chClick.popaptype = 2;
			ClanPost clanPost = GameState.dicClanPost[building.buildingType];
			chClick.clanPost = clanPost;
			ControlCollection.setOnClick(changeMinister, chClick);

			// Not built: newB stays null and all minister actions are hidden.
			if (!GameState.currentUser.clanHall.buildings.Exists(x => x.getBuildingInfo().buildingId == building.buildingId))
			{
				title.text = building.buildingName;
				ControlCollection.setLockControlGray(icon,true);
				ministerName.text = TextConstants.IT_ISNT_CONSTUCTED();
				level.text = TextConstants.BUILD() + " 1 " + TextConstants.LEVEL_LOWER();

				NGUITools.SetActive(changeMinister,false);
				NGUITools.SetActive(writeToMinister,false);
				NGUITools.SetActive(startWork,false);
				NGUITools.SetActive(ministrText.gameObject,false);
				NGUITools.SetActive(progressActivatePanel,false);
			}else
			{
				title.text = building.buildingName +  " (" + building.level + " " + TextConstants.LVL() + ")";
				// Next-level info. If it comes back null, newB falls back to building further
				// down.
				newB = CommonHelper.getBuildingInfoByLevelAndType(building.level+1, building.buildingType);
				ControlCollection.setLockControlGray(icon,false);

				Clan.Member ministr = GameState.currentUser.clan.getMinistrByMinistryType(building.buildingType);
				level.text = TextConstants.UPGRADE_TO() + " " + string.Format(TextConstants.TH_LEVEL(),building.level) ;
				
				if (ministr != null)
				{
					// Only the clan leader gets the change-minister button.
					if (GameState.currentUser.clan.leaderId == GameState.currentUser.id)
					{
						NGUITools.SetActive(changeMinister,true);
					}else
					{
						NGUITools.SetActive(changeMinister,false);
					}

					ministerName.text = TextConstants.MINISTER2() + " " + ministr.userName;
					ControlCollection.setOnClick(writeToMinister, new IOpenDialogClick(ministr.userId, false));
					if (GameState.currentUser.clan.ministryActivate.ContainsKey(building.buildingType))
					{
						NGUITools.SetActive(startWork,false);
						NGUITools.SetActive(progressActivatePanel,true);
						NGUITools.SetActive(ministrText.gameObject,true);
						Clan.MinistryActivate ministryActivate = GameState.currentUser.clan.ministryActivate[building.buildingType];
						// Activation times are used as plain seconds, unlike the queue times
						// below. Example: start 1000, finish 4600 and now 2800 give full 3600,
						// passed 1800 and 1800 seconds left.
						progressActivate.full = ministryActivate.finishTime - ministryActivate.startTime;
						progressActivate.passed =  ServerTimer.CurrentServerTimeInSecond - ministryActivate.startTime;
						progressActivateTime.time = progressActivate.full - progressActivate.passed;
						progressActivate.start();
						progressActivateTime.start();
						
						if (GameState.currentUser.id == ministr.userId) {
							ministrText.text = TextConstants.YOU_ARE_MINISTER_AT_WORK();
						}else
						{
							ministrText.text = TextConstants.MINISTR_ARE_WORK();
						}
						
					}else
					{
						NGUITools.SetActive(progressActivatePanel,false);	
						NGUITools.SetActive(ministrText.gameObject,true);

						// Only the minister can start the work; other members get the
						// write-to-minister button instead.
						if (GameState.currentUser.id == ministr.userId)
						{
							NGUITools.SetActive(startWork,true);
							NGUITools.SetActive(writeToMinister,false);
							ministrText.text = TextConstants.YOU_ARE_MINISTER_START_WORK(); 
							ControlCollection.setOnClick(startWork, new IActivateClanBonusClick(ministr.clanId,building.buildingType));
						}else
						{
							NGUITools.SetActive(startWork,false);
							NGUITools.SetActive(writeToMinister,true);
							ministrText.text = TextConstants.MINISTER_DONT_WORK();
						}
						
					}
				}else
				{
					NGUITools.SetActive(ministrText.gameObject,true);
					NGUITools.SetActive(progressActivatePanel,false);
					ministerName.text = TextConstants.MINISTER2() + " " + TextConstants.NOT_ASSIGNED2();
					ministrText.text = TextConstants.MINISTR_NOT_ASSIGNED2();
					if (GameState.currentUser.clan.leaderId == GameState.currentUser.id)
					{
						NGUITools.SetActive(changeMinister,true);
						NGUITools.SetActive(writeToMinister,false);
						NGUITools.SetActive(startWork,false);
					}else
					{
						NGUITools.SetActive(changeMinister,false);
						NGUITools.SetActive(writeToMinister,false);
						NGUITools.SetActive(startWork,false);
						
					}
				}
			}

			int points = getBuildPoints();
			description.text = building.buildingFullDescription;
			ControlCollection.setControlImage(icon, building.buildingImageName);
			

			// Removes the grid built by the previous update. A new one is made only in the
			// no-queue branch with rang 10 or higher.
			Object.Destroy(resourceGrid);

			// The unbuilt case, or a missing next level, uses the building itself for costs and
			// level text.
			if (newB == null)
			{
				newB = building;
			}


			Dictionary<int, City.BuildingQueueElement> avalibleQueue = createAvalibaleMinistryQueue();
			// Any queued building blocks new construction. The queued type shows its progress, and
			// every other type shows a restriction.
			if (avalibleQueue.Count > 0)
			{
				if (avalibleQueue.ContainsKey(building.buildingType))
				{
					City.BuildingQueueElement element = avalibleQueue[building.buildingType];
					NGUITools.SetActive(progressFrame,true);
					NGUITools.SetActive(forResButton,false);
					NGUITools.SetActive(restrictionPanel,false);
					
					
					
					// Milliseconds to seconds, as in the list card.
					progress.full = (int)(element.finishTime - element.startTime)/1000;
					progress.passed = (int)(ServerTimer.getCurrentServerTime() - element.startTime)/1000;
					progressTime.time = (progress.full - progress.passed);
					progressTime.start();
					progress.start();
					level.text = TextConstants.UPGRADE_TO() + " " + string.Format(TextConstants.TH_LEVEL(), newB.level) ;
				}else
				{

					NGUITools.SetActive(progressFrame,false);
					NGUITools.SetActive(forResButton,false);
					NGUITools.SetActive(restrictionPanel,true);

					if (member.rang < 10) {
						restrictionText.text = TextConstants.ONLY_LEADER_CAN_BUILD();
					}else
					{
						restrictionText.text = TextConstants.BUILDING_QUEUE_FILLED();
					}
				}
			}else
			{
				NGUITools.SetActive(progressFrame,false);

				if (member.rang < 10)
				{
					NGUITools.SetActive(forResButton,false);
					NGUITools.SetActive(restrictionPanel,true);
					restrictionText.text = TextConstants.ONLY_LEADER_CAN_BUILD();
				}else
				{
					NGUITools.SetActive(forResButton,true);
					NGUITools.SetActive(restrictionPanel,false);

					// The grid shows newB's costs and is parented to the footer at a fixed offset.
					resourceGrid = ControlHelper.createResourceGridForBuilding(newB, true);

					NGUITools.AddChildWithoutInstantiating(footer, resourceGrid);
					resourceGrid.transform.localPosition = new Vector3(-230,-15);

					if (GameState.currentUser.clanHall.resourceEnough(newB))
					{
						ControlCollection.setOnClick(forResButton, new IBuildMinistryClick(newB,GameState.currentUser.clan.clanHallId));

					}else
					{	
						ControlCollection.setOnClick(forResButton, new IOpenAssistantSmallClick(TextConstants.CLAN_HALL_NOT_ENOUGH_RES(), TextConstants.CLOSE(), new ICloseClick(panel, false)));
					
					}
					time.text =  CommonHelper.getOutputDuration((int) newB.productivityAmount * 60 );
				}
				// Overwrites the level text set earlier. For an unbuilt ministry newB is the
				// building itself, so its own level is shown.
				level.text = TextConstants.BUILD() + " " + newB.level+ " " + TextConstants.LEVEL_LOWER() ;

				// Zero points overrides whichever build handler was set above with an upgrade
				// prompt, even when the button is hidden.
				if (points <= 0){
					int  clanHallId = GameState.currentUser.clan.clanHallId;
					ControlCollection.setOnClick(forResButton, new IOpenAssistantSmallClick(TextConstants.CLAN_HALL_UPGRADE(), TextConstants.CLOSE(), TextConstants.UPGRADE(), new ICloseClick(panel, false), new IOpenClanHallClick(myClick,clanHallId, 10)));
				}

				// At the last level the button is hidden, whatever handler it holds.
				if (newB.isLastLevel())
				{
					NGUITools.SetActive(forResButton,false);
				}
			}




			
			
		}
	}
}
