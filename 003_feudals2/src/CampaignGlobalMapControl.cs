/*
 * Draws the campaign world map as one of three quest tabs. show() hides the sibling quest and
 * army-sending panels, requests campaign movement and the current point from the server, builds
 * the tab header, then calls update(). update() reads GameState.currentCampaignPoint. It marks
 * every region before the current one as completed and clickable, hides the regions after it, and
 * shows the current region with a passed/total point counter. Each visible location opens the
 * local map for its region.
 */
using UnityEngine;
using System.Collections.Generic;
namespace feudals2
{
	public class CampaignGlobalMapControl:AnimatedControlWithHeader
	{
		/// <summary>
		/// Eight location objects, Location1 to Location8, are looked up once in the constructor
		/// and keyed by region number starting at 1.
		/// </summary>
		const int locationsCount=8;
		const string lockImageCompleted = "localmap_indicator_completed";

		public CampaignDialog dialog;
		Dictionary<int,GameObject> locations = new Dictionary<int, GameObject>();
		UILabel title;


		public CampaignGlobalMapControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("CampaignGlobalMap");
			
			header = ControlCollection.getInstance().getNamedGO("Header3");
			title = ControlCollection.getControlChildByName(header,"Title").GetComponent<UILabel>();

			for(int i = 1; i <= locationsCount; i ++)
			{
				locations.Add(i,getChildByName("Location"+i));
			}
		}
		
		public void show(IClick myClick,IClick parentClick,int showType)
		{
			AnimatedControlWithHeader quests = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Quests");
			quests.hide(HIDE_MOVE_TO_RIGHT);
			AnimatedControlWithHeader questsComplete = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("QuestComplete");
			questsComplete.hide(HIDE_MOVE_TO_RIGHT);

			AnimatedControlWithHeader armyBuffs = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyChooseBuffs");
			armyBuffs.hide(3);

			AnimatedControlWithHeader armyAttack = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyAttack");
			armyAttack.hide(3);

			// update() runs right after these requests and uses GameState as it stands at that
			// moment.
			PostHelper.getArmyMovementCompany();
			PostHelper.getCurrentPointForCampaign();
			title.text = string.Empty;
			setHeader();
			ControlHelper.selectBackCloseButton(header,this);
			base.show(myClick,parentClick,showType);
			update();
		}
		void setHeader()
		{
			ControlHelper.selectBackCloseButton(header,this);
			
			string[] names = new string[3]{TextConstants.REGULAR_QUESTS(),
				TextConstants.TAKE_REWARD(),
				TextConstants.COMPANE()};
			// The clicks line up with the names by index. The third reopens this map, and
			// selectHeader marks it as the active tab.
			IClick[] clicks = new IClick[3]{	new IOpenQuestClick(parentClick,11),
				new IOpenQuestCompleteClick(parentClick,11),
				new IOpenCampaignGlobalMapClick(parentClick,11)};
			ControlHelper.setHeader(header,TextConstants.QUESTS2(),names,clicks);
			
			ControlHelper.selectHeader(header,IOpenCampaignGlobalMapClick.CLICK_ID);
		}
		
		public override void update()
		{
			CommonHelper.checkCampaignDialogWindow();

			CompanyPoint currentPoint = GameState.currentCampaignPoint;
			// With no current point the default of 9 lets the first loop mark all eight regions
			// completed, and the second loop starts at 10, so nothing is hidden.
			int maxRegionId = 9;
			if(currentPoint!=null)
			{
				maxRegionId = currentPoint.region;
			}
			for(int i = 1; i < maxRegionId; i++)
			{
				GameObject location = locations[i];
				NGUITools.SetActive(location,true);
				GameObject lockImage = ControlCollection.getControlChildByName(location,"Lock"+i);
				NGUITools.SetActive(lockImage,true);
				ControlCollection.setControlImage(lockImage,lockImageCompleted);
				ControlCollection.setOnClick(location, new IOpenCampaignLocalMapClick(i));
				GameObject textPanel = ControlCollection.getControlChildByName(location,"Text"+i);
				NGUITools.SetActive(textPanel,false);
			}
			for(int i = maxRegionId+1; i <= locationsCount; i++)
			{
				GameObject location = locations[i];
				NGUITools.SetActive(location,false);
			}
			// Example: the current point has id 12 in region 3, whose points have ids 10 to 15.
			// Ids 10 and 11 count as passed, so the label reads the region name followed by 2/6.
			if(GameState.companyRegions.ContainsKey(maxRegionId))
			{
				GameObject location = locations[maxRegionId];
				NGUITools.SetActive(location,true);
				GameObject lockImage = ControlCollection.getControlChildByName(location,"Lock"+maxRegionId);
				NGUITools.SetActive(lockImage,false);
				GameObject text = ControlCollection.getControlChildByName(location,"Text"+maxRegionId);
				NGUITools.SetActive(text,true);
				UILabel label = ControlCollection.getControlChildByName(text,"Label").GetComponent<UILabel>();
				int pointsCount = 0;
				int passedCount=0;
				foreach( CompanyPoint point in GameState.companyPoints.Values)
				{
					if(point.region == maxRegionId)
					{
						pointsCount++;
						if(point.id<currentPoint.id)
						{
							passedCount++;
						}
					}
				}
				label.text = GameState.companyRegions[maxRegionId].name + " " + passedCount.ToString() +"/"+pointsCount.ToString();
				ControlCollection.setOnClick(location, new IOpenCampaignLocalMapClick(GameState.currentCampaignPoint.region));
			}
		}


		
		/// <summary>
		/// Holder for the three arguments of CampaignDialogControl.show: message text, icon name
		/// and window id.
		/// </summary>
		public class CampaignDialog
		{
			public string text;
			public string iconName;
			public string wndName;
			
			public CampaignDialog(string text,string iconName,string wndName)
			{
				this.text=text;
				this.iconName=iconName;
				this.wndName=wndName;
			}
		}
	}
}
