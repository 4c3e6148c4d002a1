/*
 * Shows one clan member's treasury statistics (amounts received and sent, and time in the clan)
 * beside a scrollable list of every member. show hides the other treasury tabs, picks a two- or
 * three-tab header, shows the control, stores the chosen userId and opens a wait spinner. update
 * rebuilds the member list, fills the labels for that member and closes the spinner. Clicking a
 * member card reopens this screen for that member without animation.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{	
	class PublicPurseStatisticsControl : AnimatedControlWithHeader	
	{		
		private GameObject header3;
		private GameObject header2;
		private GameObject userCard;
		
		private UIScrollView scrollView;
		private UIApexSlider slider;
		
		private UILabel foodRecieved;
		private UILabel stoneRecieved;
		private UILabel woodRecieved;
		private UILabel ironRecieved;
		private UILabel silverRecieved;
		private UILabel foodSended;
		private UILabel stoneSended;
		private UILabel woodSended;
		private UILabel ironSended;
		private UILabel silverSended;
		private UILabel userInClan;
		private UICountDown timer;
		
		/// <summary>
		/// Id of the member whose figures are shown. A negative value makes update pick the first
		/// member in the clan dictionary.
		/// </summary>
		private int userId;
		private List<GameObject> blues;
		
		public PublicPurseStatisticsControl()
		{			
			cntrl = ControlCollection.getInstance().getNamedGO("PublicPurseStatistics");
			header3 = ControlCollection.getInstance().getNamedGO("Header3");
			header2 = ControlCollection.getInstance().getNamedGO("Header2");
			userCard = ControlCollection.getInstance().getNamedGO("PublicPurseUserCard");
			
			GameObject scrollViewGO = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = scrollViewGO.GetComponent<UIScrollView>();
			slider = scrollViewGO.GetComponent<UIApexSlider>();
			
			foodRecieved = getChildByName("FoodRecieved").GetComponent<UILabel>();
			stoneRecieved =  getChildByName("StoneRecieved").GetComponent<UILabel>();
			woodRecieved =  getChildByName("WoodRecieved").GetComponent<UILabel>();
			ironRecieved =  getChildByName("IronRecieved").GetComponent<UILabel>();
			silverRecieved =  getChildByName("SilverRecieved").GetComponent<UILabel>();

			foodSended = getChildByName("FoodSended").GetComponent<UILabel>();
			stoneSended = getChildByName("StoneSended").GetComponent<UILabel>();
			woodSended = getChildByName("WoodSended").GetComponent<UILabel>();
			ironSended = getChildByName("IronSended").GetComponent<UILabel>();
			silverSended = getChildByName("SilverSended").GetComponent<UILabel>();
			
			userInClan = getChildByName("UserInClan").GetComponent<UILabel>();
			timer = getChildByName("Timer").GetComponent<UICountDown>();

			CommonHelper.aspectRatioResizePanel(scrollViewGO.GetComponent<UIPanel>(), 2);
		}

		public void show(IClick myClick, IClick parentClick, int userId, int showType)
		{
			AnimatedControlWithHeader clanPublicPurse = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanPublicPurse");
			clanPublicPurse.hide(Control.HIDE_TO_BACK_AND_DESTROY);			
			AnimatedControlWithHeader publicPurseGive = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseGive");
			publicPurseGive.hide(Control.HIDE_TO_BACK_AND_DESTROY);
			AnimatedControlWithHeader publicPurseRequest = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseRequest");
			publicPurseRequest.hide(Control.HIDE_TO_BACK_AND_DESTROY);
			
			// With no clan hall, or a hall whose carriageMax is 0, the two-tab Header2 is used,
			// which has no delivery or inquiry tab. Otherwise the three-tab Header3 is used.
			if( GameState.currentUser.clan.clanHallId == 0 || GameState.currentUser.clanHall.carriageMax == 0){
				header = header2;
				setHeader2();
			}
			else{
				header = header3;
				setHeader();
			}
			
			// This resolves to the inherited three-argument show, since this class declares only
			// the four-argument overload.
			show(myClick, parentClick, showType);
			
			this.userId = userId;

			CommonHelper.showWaitSpinnerWindow();
		}

		public override void update()
		{
			base.update();

			//청소
			slider.clear();
			slider.init();
			
			// Enumerable.First takes whichever member the dictionary enumerates first. It throws
			// InvalidOperationException if the clan has no members.
			if( userId < 0 )
				userId = System.Linq.Enumerable.First(GameState.currentUser.clan.dictMembers.Values).userId;
			
			Clan.Member userInfo = GameState.currentUser.clan.dictMembers[userId];
			
			foodRecieved.text = userInfo.getFood.ToString();
			woodRecieved.text = userInfo.getWood.ToString();
			ironRecieved.text = userInfo.getIron.ToString();
			stoneRecieved.text = userInfo.getStone.ToString();
			silverRecieved.text = userInfo.getSilver.ToString();
			
			foodSended.text = userInfo.sendFood.ToString();
			woodSended.text = userInfo.sendWood.ToString();
			ironSended.text = userInfo.sendIron.ToString();
			stoneSended.text = userInfo.sendStone.ToString();
			silverSended.text = userInfo.sendSilver.ToString();
			
			// The timer starts at the number of seconds since the member joined and counts up. For
			// example, server time 10000 and entry_time 7000 start it at 3000.
			timer.time = ServerTimer.CurrentServerTimeInSecond-userInfo.entry_time;
			timer.startForward();
			
			// 유저들
			int number = 0;
			// One card per member, registered under the member's id as a string, which is also the
			// card's name.
			foreach( Clan.Member member in GameState.currentUser.clan.dictMembers.Values ){
				GameObject card = createUserCard(member, number);
				number++;
				
				slider.addBlock(card, member.userId.ToString());
			}
			
			CommonHelper.hideWaitSpinnerWindow();
		}		
		
		/// <summary>
		/// Two tabs with statistics second. Its click is null because it is this screen, and
		/// selectHeader marks tab 2.
		/// </summary>
		private void setHeader2()
		{			
			ControlHelper.selectBackCloseButton(header2, this);			
			string[] titles =
			{				
				TextConstants.PUBLIC_PURSE(),
				TextConstants.STATISTICS()
			};
			IClick[] icks =
			{
				new IOpenPublicPurseClick(parentClick, Control.HIDE_TO_BACK),
				null
			};
			ControlHelper.setHeader(header2, TextConstants.CLAN_TREASURE(), titles, icks);
			ControlHelper.selectHeader(header2, 2);
		}
		
		private void setHeader()
		{			
			ControlHelper.selectBackCloseButton(header3, this);
			// If there is no member dictionary, or the current user is not in it, the method stops
			// after wiring the back/close button and sets no tabs.
			if(GameState.currentUser.clan.dictMembers == null) return;
			
			string newLabel;
			IClick newClick;
			Clan.Member member;
			if(!GameState.currentUser.clan.dictMembers.TryGetValue(GameState.currentUser.id, out member)){ 
				return;
			}else{
				member = GameState.currentUser.clan.dictMembers[GameState.currentUser.id];
			}
			// Elders and the chief get a delivery tab that opens the give screen. Other members
			// get an inquiry tab that opens the request screen.
			if( member.rang == Constant.Post.CLAN_ELDER_RANGE || member.post == Constant.Post.CHIEF_ID )
			{
				newLabel = TextConstants.DELIVERY_RES();
				newClick = new IOpenPublicPurseGiveClick(parentClick, Control.HIDE_TO_BACK);
			}
			else
			{
				newLabel = TextConstants.INQUIRY_RES();
				newClick = new IOpenPublicPurseRequestClick(parentClick, Control.HIDE_TO_BACK);
			}
			string[] titles =
			{				
				TextConstants.PUBLIC_PURSE(),
				newLabel,
				TextConstants.STATISTICS()
			};
			IClick[] icks =
			{
				new IOpenPublicPurseClick(parentClick, Control.HIDE_TO_BACK),
				newClick,
				null
			};
			ControlHelper.setHeader(header3, TextConstants.CLAN_TREASURE(), titles, icks);
			// The statistics tab is third in this layout, so tab 3 is marked.
			ControlHelper.selectHeader(header3, 3);
		}
		
		private GameObject createUserCard(Clan.Member userInfo, int number)
		{
			GameObject card = (GameObject)GameObject.Instantiate(userCard);
			card.name = userInfo.userId.ToString();
			
			UILabel userLabel = ControlCollection.getControlChildByName(card, "UserInfo").GetComponent<UILabel>();
			
			// The member being viewed gets the blue background with white text on a black effect.
			// Members with an entry in dictMemberCallHelpRes get the green background with dark
			// brown text on white. All others keep the prefab's look. The viewed member is checked
			// first, so blue wins when both apply.
			if(userId==userInfo.userId){
				ControlCollection.setControlImage(card, "treasury_insert_blue");
				userLabel.color = CommonHelper.convertColor(255,255,255);
				userLabel.effectColor = CommonHelper.convertColor(0,0,0);	
			}
			else if(GameState.currentUser.clan.dictMemberCallHelpRes.ContainsKey(userInfo.userId)){
				ControlCollection.setControlImage(card, "treasury_insert_green");		
				userLabel.color = CommonHelper.convertColor(49,29,2);
				userLabel.effectColor = CommonHelper.convertColor(255,255,255);	
			}
			
			// The label is the member's rang passed through getRomeNumerals, a space, then the
			// user name.
			userLabel.text = CommonHelper.getRomeNumerals(userInfo.rang) + " " + userInfo.userName;
			ControlCollection.setOnClick(card,new IOpenPublicPurseStatisticsClick(parentClick, userInfo.userId, SHOW_NOT_ANIMATE));

			return card;
		}		
		
	}
}
