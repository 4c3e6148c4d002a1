/*
 * Displays the current clan's members as a paged list of cards, with an action popup for one
 * selected member. show hides the sibling clan screens, stores the selected user, page, popup type
 * and post, and picks one of two headers before handing off to the base show. update clamps the
 * page navigation, destroys the previous cards and builds one card per member on the current page.
 * Every card, popup and navigation click reopens this list through IOpenClanListClick with a new
 * selected user or page, so the whole list is rebuilt on each interaction. Popup type 1 offers
 * member management; popup type 2 assigns or dismisses the post held in clanPost.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
	class ClanListControl : AnimatedControlWithHeader
	{
		/// <summary>
		/// Action codes; the literals 1, 2, 3, 4 and 8 passed to IChangeClanMemberClick below match
		/// KICK, RANG_UP, RANG_DOWN, STATUS and POST.
		/// </summary>
		public const int KICK = 1;
		public const int RANG_UP = 2;
		public const int RANG_DOWN = 3;
		public const int STATUS = 4;
		public const int PROFILE = 5;
		public const int WRITE = 6;
		public const int DISMISS = 7;
		public const int POST = 8;

		private GameObject header1;
		private GameObject header2;
		private GameObject next;
		private GameObject prev;
		private GameObject toFirst;
		private GameObject toLast;
		private UILabel title;
		private UILabel pageNum;
		private GameObject footer;
		private GameObject cardPrefab;
		private List<GameObject> records = new List<GameObject>();
		/// <summary>
		/// User id whose card gets the popup; -1 after page navigation, so no card matches.
		/// </summary>
		public int selectedUser = -1;
		public int page;
		/// <summary>
		/// Written by createCard for each card and read by createPopap1, which runs inside
		/// createCard right after it is set, so it describes the selected member.
		/// </summary>
		private bool hasPost;

		/// <summary>
		/// Indexed by battleRole - 1, so roles 1 and 2 map to these two sprites.
		/// </summary>
		private string[] icon_status = { "ic_attack", "ic_status_def" };
		/// <summary>
		/// Indexed by Convert.ToInt32(isOnline): false gives 0, true gives 1.
		/// </summary>
		private string[] online_status = { "offline-indicator", "online_indicator" };
		/// <summary>
		/// Read once when the control is constructed; page arithmetic in update uses this value.
		/// </summary>
		int REC_ON_PAGE = GameState.cardOnPageFromResolution;
		/// <summary>
		/// 1 selects createPopap1 (member actions), any other value selects createPopap2 (post
		/// assignment).
		/// </summary>
		private int popaptype = 1;
		private ClanPost clanPost;
		
		public ClanListControl(): base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanList");
			header1 = ControlCollection.getInstance().getNamedGO("Header1");
			header2 = ControlCollection.getInstance().getNamedGO("Header2");
			title = ControlCollection.getControlChildByName(header1, "Title").GetComponent<UILabel>();
			
			next = getChildByName("Next");
			prev = getChildByName("Prev");
			toFirst = getChildByName("ToFirst");
			toLast = getChildByName("ToLast");
			pageNum = getChildByName("PageNum").GetComponent<UILabel>();
			cardPrefab= ControlCollection.getInstance().getNamedGO("ClanListCard");
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
		}
		
		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(header2, this);
            // Two tabs, the member list and the invite list, each reopening its screen with the
            // same parent click; tab index 1 is then marked selected.
            string[] headers = { TextConstants.CLAN_LIST(), TextConstants.CLAN_INVITES() };
			IClick[] clicks = { new IOpenClanListClick(parentClick, 11), new IOpenClanInviteListClick(parentClick, 11) };
			ControlHelper.setHeader(header2, TextConstants.CLAN_LIST(), headers, clicks);
			ControlHelper.selectHeader(header2, 1);
		}
		
		/// <summary>
		/// The stored values drive update and createCard; clanPost is only read by createPopap2.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int selectedUser, int page, int showType, int popaptype, ClanPost clanPost)
		{
			AnimatedControlWithHeader ch = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
			ch.hide(1);

			AnimatedControlWithHeader cl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanInviteList");
			cl.hide(2);

			AnimatedControlWithHeader ci = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanInfo");
			ci.hide(1);
			
			MinistryControl mc = (MinistryControl)ControlCollection.getInstance().getNamedControl("Ministry");
			mc.hide();

			this.selectedUser = selectedUser;
			this.page = page;
			this.popaptype = popaptype;
			this.clanPost = clanPost;

			// Clans with private joining get the tabbed header with the invite list; otherwise the
			// plain header shows only a title.
			if (GameState.currentUser.clan.privateJoin)
			{
				setHeader();
				header = header2;
			}
			else
			{
				title.text = TextConstants.CLAN_LIST();
				header = header1;				
			}
			
			show(myClick, parentClick, showType);
		}

		public override void update()
		{
			base.update();
			
			int minPage = 1;
			// Integer division gives ceil(Count / REC_ON_PAGE): 23 members at 10 per page gives 22
			// / 10 + 1 = 3. With 0 members, -1 / 10 truncates to 0, so maxPage is 1.
			int maxPage = (GameState.currentUser.clan.members.Count - 1) / REC_ON_PAGE + 1;
			// Prev and next clamp to [1, maxPage]: on page 1 prev targets page 1, and on page 3 of
			// 3 next targets page 3.
			ControlCollection.setOnClick(prev, new IOpenClanListClick(parentClick, -1, page - 1 < minPage ? minPage : page - 1, 12, popaptype, clanPost));
			ControlCollection.setOnClick(next, new IOpenClanListClick(parentClick, -1, page + 1 > maxPage ? maxPage : page + 1, 12, popaptype, clanPost));
			ControlCollection.setOnClick(toFirst, new IOpenClanListClick(parentClick, -1, minPage, 12, popaptype, clanPost));
			ControlCollection.setOnClick(toLast, new IOpenClanListClick(parentClick, -1, maxPage, 12, popaptype, clanPost));
			pageNum.text = page + " / " + maxPage;
			
			int count;
			// Only the last page can be short: 23 members on page 3 gives 23 - 20 = 3 cards; with
			// no members, page 1 gives 0.
			if (page == maxPage)
				count = GameState.currentUser.clan.members.Count - (page - 1) * REC_ON_PAGE;
			else 
				count = REC_ON_PAGE;
			
            // Slice starts at (page - 1) * REC_ON_PAGE; page must lie in [1, maxPage] or GetRange
            // throws.
            List<Clan.Member> members = GameState.currentUser.clan.members.GetRange((page - 1) * REC_ON_PAGE, count);
			
			foreach (GameObject go in records)
				GameObject.Destroy(go);

			ControlHelper.selectBackCloseButton(header1, this);

			int counter = 0;
			foreach (Clan.Member info in members)
			{
                GameObject o = createCard(info, counter);
				records.Add(o);
				NGUITools.AddChildWithoutInstantiating(this.cntrl, o);
				// Cards stack downward 62 units apart from y = 506; the fourth card (counter 3)
				// sits at y = 320.
				o.transform.localPosition = new Vector3(0, 506 - 62 * counter);
				counter++;
			}
		}
		
		/// <summary>
		/// num is the card's index on the page and decides popup placement in createPopap1.
		/// </summary>
		private GameObject createCard(Clan.Member info, int num)
		{
			var o = Object.Instantiate(cardPrefab) as GameObject;
			// The card object is named after the member's user id.
			o.name = "" + info.userId;
			NGUITools.SetActive(o, true);
			UILabel rang = ControlCollection.getControlChildByName(o,"Rank").GetComponent<UILabel>();;
			UILabel name = ControlCollection.getControlChildByName(o,"Name").GetComponent<UILabel>(); ;
			UILabel post = ControlCollection.getControlChildByName(o,"PostX").GetComponent<UILabel>(); ;
			UILabel population = ControlCollection.getControlChildByName(o, "Population").GetComponent<UILabel>(); ;
			GameObject battleRole = ControlCollection.getControlChildByName(o,"BattleRole");
			GameObject online= ControlCollection.getControlChildByName(o, "Online");
			
			// Rank is shown in Roman numerals.
			rang.text = CommonHelper.getRomeNumerals(info.rang);
			name.text = info.userName;
            hasPost = GameState.dicClanPostById.ContainsKey(info.post);
			post.text =		hasPost ? GameState.dicClanPostById[info.post].name : string.Empty;
			population.text = "" + info.population;
			ControlCollection.setControlImage(online,  online_status[System.Convert.ToInt32(info.isOnline)]);
            ControlCollection.setControlImage(battleRole, icon_status[info.battleRole - 1]);
			
			// Only the selected member's card gets an active popup; every other card becomes a
			// click that reopens the list with that member selected on the same page.
			if (info.userId == selectedUser)
			{
				if (popaptype == 1)
					createPopap1(o, info, num);
				else
					createPopap2(o, info, num);
			}
			else
			{
				ControlCollection.setOnClick(o, new IOpenClanListClick(parentClick, info.userId, page, 12, popaptype, clanPost));
			}
			
			return o;
		}
		
		/// <summary>
		/// Every action label is first dimmed, then re-enabled according to the viewer's rank
		/// compared with the member's. A dimmed label only changes colour here.
		/// </summary>
		private void createPopap1(GameObject card, Clan.Member info, int num)
		{
			var o = ControlCollection.getControlChildByName(card,"Popup");
			
			// The first five cards on a page get the popup moved to local (-60, -215) with another
			// panel sprite; later cards keep the prefab's placement.
			if (num < 5)
			{
				o.transform.localPosition = new Vector3(-60, -215);
				ControlCollection.setControlImage(o, "actions_panel_22");
			}
			
			NGUITools.SetActive(o, true);
		    
            GameObject kick = ControlCollection.getControlChildByName(o, "Kick");
            GameObject profile = ControlCollection.getControlChildByName(o, "Profile");
            GameObject rangUp = ControlCollection.getControlChildByName(o, "RankUp");
            GameObject rangDown = ControlCollection.getControlChildByName(o, "RankDown");
            GameObject status = ControlCollection.getControlChildByName(o, "Status");
            GameObject write = ControlCollection.getControlChildByName(o, "Write");
            GameObject function = ControlCollection.getControlChildByName(o, "Function");
			GameObject newLeader = ControlCollection.getControlChildByName(o,"ChangeLeader");

			UILabel functionLabel = ControlCollection.getControlChildByName(function,"Label").GetComponent<UILabel>();
			UILabel rangUpLabel = ControlCollection.getControlChildByName(rangUp,"Label").GetComponent<UILabel>();
			UILabel rangDownLabel = ControlCollection.getControlChildByName(rangDown,"Label").GetComponent<UILabel>();
			UILabel exit = ControlCollection.getControlChildByName(kick,"Label").GetComponent<UILabel>();
			UILabel statusLabel = ControlCollection.getControlChildByName(status,"Label").GetComponent<UILabel>();
			UILabel writeLabel = ControlCollection.getControlChildByName(write,"Label").GetComponent<UILabel>();
			UILabel newLeaderLabel = ControlCollection.getControlChildByName(newLeader,"Label").GetComponent<UILabel>();

            // Clicking the popup background reopens the list with selected user 0 instead of this
            // member's id.
            ControlCollection.setOnClick(o, new IOpenClanListClick(parentClick, 0, page, 12, popaptype, clanPost));
			setEnablePopupText(functionLabel, false);
			setEnablePopupText(rangUpLabel,	false);
			setEnablePopupText(rangDownLabel,false);
			setEnablePopupText(exit,false);
			setEnablePopupText(statusLabel,false);
			setEnablePopupText(newLeaderLabel, false);
			setEnablePopupText(functionLabel, false);

			AssistantSmallControl ascintance = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			
            // The viewer's own membership entry; its rank and id gate every action below.
            Clan.Member my = GameState.currentUser.clan.dictMembers[GameState.currentUser.id];
			
			// Rank 10 is the only rank that gets the status, change-leader and kick actions.
			if (my.rang == 10)
			{
				setEnablePopupText(statusLabel,true);
				if (my.userId == info.userId)
				{
					setEnablePopupText(exit, false);
				}
				else
				{
					setEnablePopupText(newLeaderLabel, true);
					var query = string.Format(TextConstants.ARE_YOU_SHURE_TO_CHANGE_LEADER(), info.userName);
					IClick subOk = new ICloseClick(ascintance, new IChangeClanLeaderClick(info.userId), false);
					ControlCollection.setOnClick(newLeader, new IOpenAssistantSmallClick(query, TextConstants.OK(), TextConstants.CANCEL(), subOk, new ICloseClick(ascintance,false)));
					setEnablePopupText(exit, true);
					// The dialog lists Cancel first and Kick second, so the first click reopens
					// the list and the second sends the kick.
					ControlCollection.setOnClick(kick, new IOpenAssistantSmallClick(string.Format(TextConstants.ASK_KICK_MEMBER(), info.userName), 
						TextConstants.CANCEL(), TextConstants.KICK(), 
					                                               new ICloseClick(ascintance, new IOpenClanListClick(parentClick, 0, page, 12, popaptype, clanPost), false),
						new ICloseClick(ascintance, new IChangeClanMemberClick(myClick, 1, info, kick), false)));
				}
				ControlCollection.setOnClick(status, new IChangeClanMemberClick(myClick, 4, info, status));

				// Post actions are offered only when the clan has a hall (clanHallId is not -1). A
				// member with a post can be dismissed (minister id 0); otherwise the post action
				// reopens the list with argument 10.
				if (GameState.currentUser.clan.clanHallId != -1)
				{
					if (hasPost)
					{
						functionLabel.text = TextConstants.DISMISS();
						ControlCollection.setOnClick(function, new ISetMinisterClick(info.userId, 0));						
					}
					else
					{
						functionLabel.text = TextConstants.POST();
						ControlCollection.setOnClick(function, new IChangeClanMemberClick(new IOpenClanListClick(parentClick, 10), 8, info, function));						
					}
					
					// The viewer cannot apply a post action to themself, so the label stays dimmed
					// on their own card.
					if (my.userId != info.userId) 
					{
						setEnablePopupText(functionLabel, true);
					}				
					else
					{
						setEnablePopupText(functionLabel, false);
					}
				}
				else
				{
					setEnablePopupText(functionLabel, false);					
				}
			}
			else 
			{
				// A viewer below rank 10 gets only a leave option, on their own card; confirming
				// opens the clan category screen.
				if (my.userId == info.userId)
				{
					setEnablePopupText(exit, true);
					exit.text = TextConstants.LEAVE_CLAN();
					ControlCollection.setOnClick(kick, new IOpenAssistantSmallClick(string.Format(TextConstants.ASK_LEAVE_CLAN(), GameState.currentUser.clan.name),  
						TextConstants.CANCEL(), TextConstants.LEAVE_CLAN(), 
					                                               new ICloseClick(ascintance, new IOpenClanListClick(parentClick, 0, page, 12, popaptype, clanPost), false),
						new IOpenClanCategoryClick(null, true, 10)));
				}
			}
			
			// Promotion and demotion apply only to members ranked below the viewer.
			if (my.rang > info.rang)
			{
				// Rank 1 cannot be lowered, and rank 9 cannot be raised.
				if (info.rang != 1)
				{
					setEnablePopupText(rangDownLabel, true);
					IClick subOk = new IChangeClanMemberClick(myClick, 3, info, rangDown);
					
					// If the member's post needs a rank above the lowered rank, the demotion first
					// shows an explanation. For example, a post needing rank 5 held by a rank 5
					// member gives 5 > 4, so OK demotes and Cancel reopens the list.
					if (info.post != 0 &&  GameState.dicClanPostById[info.post].rang > (info.rang - 1))
					{
						ControlCollection.setOnClick(rangDown, new IOpenAssistantSmallClick(TextConstants.RANG_DOWN_EXPLICATION(), 
						                                                                    TextConstants.OK(), TextConstants.CANCEL(), new ICloseClick(ascintance, subOk, false),
						                                               new ICloseClick(ascintance, new IOpenClanListClick(parentClick, 0, page, 12, popaptype, clanPost), false)));
					}
					else
					{
						ControlCollection.setOnClick(rangDown, subOk);
					}
				}
					
				if (info.rang !=  9)
				{
					setEnablePopupText(rangUpLabel,	true);
					ControlCollection.setOnClick(rangUp, new IChangeClanMemberClick(myClick, 2, info, rangUp));
				}
			}
			
			ControlCollection.setOnClick(profile, new IOpenUserProfileClick(myClick, info.userId, 10));
			
			if (my.userId == info.userId)
			{
				setEnablePopupText(writeLabel,false);
			}
			else
			{
				setEnablePopupText(writeLabel,true);
				// Messaging is offered only for other members; the click closes this list before
				// opening the dialog.
				ControlCollection.setOnClick(write, new ICloseClick(this, new IOpenDialogClick(info.userId, true), false));
			}
		}
		
		/// <summary>
		/// Used when picking a member for clanPost.
		/// </summary>
		private void createPopap2(GameObject card, Clan.Member info, int num)
		{
            GameObject o = ControlCollection.getControlChildByName(card, "Popup2");
			NGUITools.SetActive(o, true);
		    
            GameObject profile = ControlCollection.getControlChildByName(o, "Profile");
            GameObject function = ControlCollection.getControlChildByName(o, "Function");
            UILabel functionLabel = ControlCollection.getControlChildByName(function,"Label").GetComponent<UILabel>();
			
            setEnablePopupText(functionLabel, true);
			
			AssistantSmallControl sm = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			
			// A member ranked below the post's requirement, or the viewer themself, only gets a
			// notice naming the required rank. For example, a post needing rank 6 shown on a rank
			// 4 member gives 6 > 4, so the notice appears.
			if (clanPost.rang > info.rang || info.userId == GameState.currentUser.id)
			{
				functionLabel.text = TextConstants.ASSIGN();
				ControlCollection.setOnClick(function, new IOpenAssistantSmallClick(string.Format(TextConstants.NEED_RANG(), clanPost.rang),
				                                                                    TextConstants.CLOSE(), new ICloseClick(sm,false)));
			}
			else if (info.post != 0)
			{
				functionLabel.text = TextConstants.DISMISS();
				ControlCollection.setOnClick(function, new ISetMinisterClick(info.userId, 0));				
			}
			else
			{
				functionLabel.text = TextConstants.ASSIGN();
				ControlCollection.setOnClick(function, new ISetMinisterClick(info.userId, clanPost.id));				
			}
			
			ControlCollection.setOnClick(profile, new IOpenUserProfileClick(myClick, info.userId, 10));
			ControlCollection.setOnClick(o, new IOpenClanListClick(parentClick, 0, page, 12, popaptype, clanPost));
		}
		
		/// <summary>
		/// Only the colour changes: white for available, brown (115, 89, 56) for unavailable.
		/// </summary>
		private void setEnablePopupText(UILabel label, bool value)
		{
			if (value)
				label.color = CommonHelper.convertColor(255, 255, 255);
			else
				label.color = CommonHelper.convertColor(115, 89, 56);
		}
	}
}
