/*
 * Shows a paged list of the attacks made by the player's clan, ten per page, as clickable cards
 * with target, coordinates and arrival countdown. show hides the sibling clan screens, stores the
 * requested page, shows a wait spinner and requests the clan's attacks from the server. update
 * builds the header, clamps the page and replaces the old cards with the current page's slice of
 * attacksFromClan. It then wires the paging buttons and hides the spinner. The records list holds
 * the current page's cards so the next update can destroy them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2
{
	public class ClanAlliesAttacks : AnimatedControlWithHeader
	{
		private const int REC_ON_PAGE = 10;
		
		string[] icon_status = {"ic_attack", "ic_status_def"};
		string[] online_status = {"offline-indicator", "online_indicator"};
		/// <summary>
		/// Local position of the first card; later cards stack downward by the card sprite height.
		/// </summary>
		Vector3 startPosition = new Vector3(0, 505);
		
		GameObject recordCard;
		UILabel pageNum;
		
		GameObject next;
		GameObject prev;
		GameObject toFirst;
		GameObject toLast;
		
		GameObject footer;
		
		/// <summary>
		/// 1-based page number; update lowers it to the last page when it points past the end.
		/// </summary>
		int page;
		
		List<GameObject> records = new List<GameObject>();
		
		public ClanAlliesAttacks()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanAlliesAttacks");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			recordCard = getChildByName("ClanAlliesAttacksCard");
			next = getChildByName("Next");
			prev = getChildByName("Prev");
			toFirst = getChildByName("ToFirst");
			toLast = getChildByName("ToLast");
			pageNum = getChildByName("PageNum").GetComponent<UILabel>();
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
		}
		
		public void show(IClick myClick, IClick parentClick, int page, int showType)
		{
			AnimatedControlWithHeader cntrlCategoryClan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
			cntrlCategoryClan.hide(AnimatedControlWithHeader.CONST_STAY_IN_FUNC);
			
			AnimatedControlWithHeader cntrlClanAttacksOnClanhall = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAttacksOnClanhall");
			cntrlClanAttacksOnClanhall.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			AnimatedControlWithHeader cntrlClanAttacks = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAttacks");
			cntrlClanAttacks.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			AnimatedControlWithHeader cntrlClanAttacksOnClan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAttacksOnClan");
			cntrlClanAttacksOnClan.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			AnimatedControlWithHeader cntrlClanClanHallPositions = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanClanHallPositions");
			cntrlClanClanHallPositions.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			this.page = page;
			
			base.show(myClick, parentClick, showType);
			CommonHelper.showWaitSpinnerWindow();
			PostHelper.getClanAttacksFromClan(GameState.currentUser.clanId);
			
			ControlHelper.selectBackCloseButton(header, this);
		}
		
		/// <summary>
		/// Fills a card from the army at the DEFAULT_ARMY index of the group; ind is the 1-based
		/// position across all pages. Travel missions show only the target city in angle brackets,
		/// others show the target user and clan.
		/// </summary>
		private GameObject createCard(List<Army> armies, int ind)
		{
			GameObject card = UnityEngine.Object.Instantiate(recordCard) as GameObject;
			Army army = armies[ConstType.DEFAULT_ARMY];
			
			UILabel num = ControlCollection.getControlChildByName(card, "Num").GetComponent<UILabel>();
			num.text = ind.ToString();
			
			UILabel userNickname = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
			UILabel attackGoal = ControlCollection.getControlChildByName(card, "AttackGoal").GetComponent<UILabel>();
			UILabel coord = ControlCollection.getControlChildByName(card, "Coord").GetComponent<UILabel>();
			
			userNickname.text = army.lastUserName;
			if(army.missionType == ConstType.MOVE_YOU_TRAVEL)
			{
				attackGoal.text = "<" + army.destCityName + ">";
			}
			else
			{
				attackGoal.text = army.destUserName + "<" + army.destClanName + ">";
			}
			
			// The target cell index is split into column and row by the map width; with a width of
			// 100, index 1234 reads as 34, 12.
			string coordX = string.Empty + army.destCityCoord % ConstType.MAP_WIDTH;
			string coordY = string.Empty + army.destCityCoord / ConstType.MAP_WIDTH;
			coord.text = coordX + ", " + coordY;
			
			UICountDown timer = ControlCollection.getControlChildByName(card, "Time").GetComponent<UICountDown>();
			
			// Remaining travel time is moveFinish minus server time, divided by
			// TIME_SECONOD_DIVIDER; the getter fields give the countdown the clan-armies caller id
			// and the clan id.
			timer.time = (army.moveFinish - ServerTimer.getCurrentServerTime()) / ConstType.TIME_SECONOD_DIVIDER;
			timer.getterToCall = ConstType.CALLER_ID_GET_ARMIES_FROM_CLAN;
			timer.getterParam1 = GameState.currentUser.clanId.ToString();
			timer.getterParam2 = null;
			timer.getterParam3 = null;
			timer.getterParam4 = null;
			timer.start();
			
			ControlCollection.setOnClick(card, new IOpenArmyMovementDetailWindowClick(armies, ConstType.ARMY_CLAN_ATTACK, true));
			
			return card;
		}
		
		public override void update()
		{
			string[] buttonSectorText = { TextConstants.CLAN_ATTACKS_ALLIES_NL(), TextConstants.CLAN_ATTACKS_ENEMIES_NL(), TextConstants.CLAN_ATTACKS_CLAN_CONSOLIDATE_NL(), TextConstants.CLAN_ATTACKS_CASTLE_NL() };
			// The overview tab opens clan-hall attacks when the clan owns a hall, otherwise the
			// hall positions; the allies tab has a null click because it is this screen.
			IClick myClickOnOverView = new IOpenClanClanhallsPositionsClick(parentClick, ConstType.CLAN_ATTACKS);
			if(GameState.currentUser.clan.clanHallId > ConstType.NO_CLAN_HALL)
			{
				myClickOnOverView = new IOpenClanhallAttacksClick(parentClick, ConstType.CLANHALL_ATTACKS, ConstType.CLAN_ATTACKS);
			}
			IClick[] buttonSectorClick = { null, new IOpenClanEnemiesAttacksClick(parentClick, ConstType.PAGE_FIRST, ConstType.CLAN_ATTACKS), new IOpenClanClanAttacksClick(parentClick, ConstType.PAGE_FIRST, ConstType.CLAN_ATTACKS), myClickOnOverView };
			ControlHelper.setHeader(this.header, TextConstants.CLAN_ATTACKS_HEADER(), buttonSectorText, buttonSectorClick);
			ControlHelper.selectHeader(this.header, ConstType.HEADER_4_ALLIES_SECTOR_INDEX);
			
			// Page count is the full pages plus one for a partial page, and at least one: 23
			// attacks give 2 + 1 = 3 pages, 20 give 2, and 0 give 1.
			int attacksNum = GameState.currentUser.clan.attacksFromClan.Count;
			int rest = attacksNum % REC_ON_PAGE;
			
			int endIndex;
			
			if(rest > 0 || attacksNum == 0)
			{
				endIndex = 1;
			}
			else
			{
				endIndex = 0;
			}
			
			int pageNumbers = attacksNum / REC_ON_PAGE + endIndex;
			
			if(page > pageNumbers)
			{
				page = pageNumbers;
			}
			
			// Only a page running past the end is short: with 23 attacks, page 3 shows 23 % 10 = 3
			// cards from index 20, while page 2 shows ten from index 10. With no attacks the range
			// is empty.
			int lastShowedOnPage = REC_ON_PAGE;
			
			if(attacksNum < page * REC_ON_PAGE)
			{
				lastShowedOnPage = attacksNum % REC_ON_PAGE;
			}
			
			// Destroy the previous page's cards before building the new ones.
			foreach(GameObject go in records)
			{
				UnityEngine.Object.Destroy(go);
			}
			
			records.Clear();
			
			List<List<Army>> attacksList = GameState.currentUser.clan.attacksFromClan.Values.ToList().GetRange((page - 1) * REC_ON_PAGE, lastShowedOnPage);
			
			for(int i = 0; i < lastShowedOnPage; i++)
			{
				// Card numbers continue across pages, so the first card on page 3 reads 21.
				GameObject go = createCard(attacksList[i], i + ((page - 1) * REC_ON_PAGE) + 1);
				
				NGUITools.SetActive(go, true);
				NGUITools.AddChildWithoutInstantiating(cntrl, go);
				go.transform.localPosition = new Vector3(startPosition.x, startPosition.y - go.GetComponent<UISprite>().height * i);
				records.Add(go);
			}
			
			pageNum.text = page + NomalizeConstants.SLASH + pageNumbers;
			
			// Back buttons are disabled on the first page and forward buttons on the last;
			// otherwise each reopens this screen at its target page.
			if(page == ConstType.PAGE_FIRST)
			{
				ControlCollection.setOnClick(prev, null);
				ControlCollection.setOnClick(toFirst, null);
			}
			else
			{
				ControlCollection.setOnClick(prev, new IOpenClanAlliesAttacksClick(parentClick, page - 1, ConstType.CLAN_ALLIES_ATTACKS));
				ControlCollection.setOnClick(toFirst, new IOpenClanAlliesAttacksClick(parentClick, ConstType.PAGE_FIRST, ConstType.CLAN_ALLIES_ATTACKS));
			}
			
			if(page == pageNumbers)
			{
				ControlCollection.setOnClick(next, null);
				ControlCollection.setOnClick(toLast, null);
			}
			else
			{
				ControlCollection.setOnClick(next, new IOpenClanAlliesAttacksClick(parentClick, page + 1, ConstType.CLAN_ALLIES_ATTACKS));
				ControlCollection.setOnClick(toLast, new IOpenClanAlliesAttacksClick(parentClick, pageNumbers, ConstType.CLAN_ALLIES_ATTACKS));
			}
			
			// Closes the spinner opened in show.
			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
