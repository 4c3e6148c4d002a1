/*
 * Shows the clan's consolidated outgoing attacks as a paged list of cards, as one of four tabs
 * that share the "Header4" header. show() hides the other attack tabs and the clanhall positions
 * control, stores the page, requests the data through PostHelper and shows the wait spinner.
 * update() rebuilds the header, clamps the page, destroys the old cards and builds up to ten new
 * ones from GameState.currentUser.clan.clanAttacks. It then rewires the footer navigation and
 * hides the spinner.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

namespace feudals2 {
	public class ClanClanAttacks : AnimatedControlWithHeader {
		private	const int REC_ON_PAGE = 10;
		private GameObject   recordCard;
		private UILabel      pageNum;
		private GameObject   next;
		private GameObject   prev;
		private GameObject   toFirst;
		private GameObject   toLast;
		private GameObject   footer;

		private int page;
		private List<GameObject> records = new List<GameObject>();

		private string[] icon_status   = new string[]{"ic_attack", "ic_status_def"};
		private string[] online_status = new string[]{"offline-indicator", "online_indicator"};

		/// <summary>
		/// Local position of the first card; each later card sits one sprite height lower.
		/// </summary>
		private Vector3 startPosition = new Vector3(0, 505);

		/// <summary>
		/// Binds to the "ClanAttacks" control and the shared header and caches the card template
		/// and footer buttons. It then moves the footer to the screen bottom using the control's
		/// local y.
		/// </summary>
		public ClanClanAttacks() : base() {
			cntrl  = ControlCollection.getInstance().getNamedGO("ClanAttacks");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			recordCard = getChildByName("ClanAttacksCard");
			next 	 = getChildByName("Next");
			prev 	 = getChildByName("Prev");
			toFirst  = getChildByName("ToFirst");
			toLast   = getChildByName("ToLast");
			pageNum  = getChildByName("PageNum").GetComponent<UILabel>();
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
		}

		/// <summary>
		/// Hiding the sibling controls keeps only this tab visible. The stored page is read by
		/// update(), which also hides the spinner shown at the end here.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int page, int showType) {
			AnimatedControlWithHeader c1 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ClanAlliesAttacks");
			c1.hide(2);
			AnimatedControlWithHeader c2 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ClanAttacksOnClanhall");
			c2.hide(2);
			AnimatedControlWithHeader c3 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ClanAttacksOnClan");
			c3.hide(2);
            AnimatedControlWithHeader c5 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ClanClanHallPositions");
            c5.hide(2);
			this.page = page;
			PostHelper.getClanAttacksConsolid(GameState.currentUser.clanId);
			show(myClick, parentClick, showType);
			ControlHelper.selectBackCloseButton(header, this);
			CommonHelper.showWaitSpinnerWindow();
		}

		/// <summary>
		/// The card displays armies[0] only, but the click handler receives the whole list for the
		/// detail window.
		/// </summary>
		private GameObject createCard(List<Army> armies, int ind) {
            GameObject newCard = (GameObject)GameObject.Instantiate(recordCard);

			Army army = armies[0];
			UILabel name = ControlCollection.getControlChildByName(newCard, "Name").GetComponent<UILabel>();
			UILabel attackGoal = ControlCollection.getControlChildByName(newCard, "AttackGoal").GetComponent<UILabel>();
            UILabel coord = ControlCollection.getControlChildByName(newCard, "Coord").GetComponent<UILabel>();
            UILabel players = ControlCollection.getControlChildByName(newCard, "Players").GetComponent<UILabel>();

			name.text = army.lastUserName;
			attackGoal.text = army.destUserName + "<" + army.destClanName + ">";
			// The coordinate keeps x in the low four decimal digits and y above them: 1230456
			// gives x 456 and y 123, shown as "456, 123".
			string x = "" + army.destCityCoord % 10000;
			string y = "" + army.destCityCoord / 10000;
			coord.text = x + ", " + y;

			UICountDown time = ControlCollection.getControlChildByName(newCard, "Time").GetComponent<UICountDown>();
			// Remaining time is moveFinish minus the current server time, divided by 1000 before
			// the countdown starts.
			time.time = (army.moveFinish - ServerTimer.getCurrentServerTime()) / 1000;
			// The getter id and the clan id, as text, are set before start() so the countdown
			// starts fully configured.
			time.getterToCall = 2199;
			time.getterParam1 = GameState.currentUser.clanId.ToString();
			time.getterParam2 = null;
			time.getterParam3 = null;
			time.getterParam4 = null;
			time.start();
            ControlCollection.setOnClick(newCard, new IOpenArmyMovementDetailWindowClick(armies, 0, true));
			return newCard;
		}

		public override void update() {
			string[] headers = new string[] {
				TextConstants.CLAN_ATTACKS_ALLIES_NL(),
				TextConstants.CLAN_ATTACKS_ENEMIES_NL(),
                TextConstants.CLAN_ATTACKS_CLAN_CONSOLIDATE_NL(),
				TextConstants.CLAN_ATTACKS_CASTLE_NL() };
            // The fourth tab opens the clanhall attacks list when clanHallId is above zero, and
            // the clanhall positions view otherwise.
            IClick parentClanhallClick = new IOpenClanClanhallsPositionsClick(parentClick, 11);
            if (GameState.currentUser.clan.clanHallId > 0)
            {
                parentClanhallClick = new IOpenClanhallAttacksClick(parentClick, 1, 11);
            }

			// The null entry is this tab's own slot: array index 2 pairs with selectHeader(header,
			// 3) below, so the active tab gets no click.
			IClick[] clicks = new IClick[] {
				new IOpenClanAlliesAttacksClick(parentClick, 1, 11),
				new IOpenClanEnemiesAttacksClick(parentClick, 1, 11),
				null,
				parentClanhallClick};
			ControlHelper.setHeader(header, TextConstants.CLAN_ATTACKS_HEADER(), headers, clicks);
			ControlHelper.selectHeader(header, 3);

            int totalArmiesCount = GameState.currentUser.clan.clanAttacks.Count;
            int fullPages = totalArmiesCount / REC_ON_PAGE;
            // A partial remainder adds a page, and so does an empty list, so pagesCount is at
            // least 1. For example, 23 records give 2 + 1 = 3 pages and 0 records give 1.
            int additionalPage = (totalArmiesCount % REC_ON_PAGE > 0 || totalArmiesCount == 0 ? 1 : 0);
			int pagesCount = fullPages + additionalPage;
			// A stored page past the end, for example after the list shrank, falls back to the
			// last page.
			if (page > pagesCount) {
				page = pagesCount;
			}

			int recsOnPage = REC_ON_PAGE;
			// Only a final partial page is short. With 23 records, page 3 holds 23 % 10 = 3 cards;
			// with 20 records, page 2 keeps 10 because 20 is not below 20.
			if (totalArmiesCount < page * REC_ON_PAGE) {
				recsOnPage = totalArmiesCount % REC_ON_PAGE;
			}
			
			// Old cards must be destroyed first, or they would stay under the new page.
			foreach (GameObject card in records) {
				GameObject.Destroy(card);
			}
			records.Clear();

			// The slice starts at (page - 1) * 10. With 23 records on page 3 that is GetRange(20,
			// 3); an empty list gives GetRange(0, 0).
			List<List<Army>> armies = GameState.currentUser.clan.clanAttacks.Values.ToList().GetRange((page - 1) * REC_ON_PAGE, recsOnPage);

			for (int i = 0; i < recsOnPage; ++i) { 
				GameObject newCard = createCard(armies[i], i + (page - 1) * REC_ON_PAGE + 1);

				NGUITools.SetActive(newCard, true);
				NGUITools.AddChildWithoutInstantiating(cntrl, newCard);
				newCard.transform.localPosition = new Vector3(startPosition.x, startPosition.y - newCard.GetComponent<UISprite>().height * i);

				records.Add(newCard);
			}

			pageNum.text = page + "/" + pagesCount;

			// On the first page the back buttons lose their handlers; otherwise they reopen this
			// view at page - 1 or page 1.
			if(page == 1) {
				ControlCollection.setOnClick(prev, null);
				ControlCollection.setOnClick(toFirst, null);
			} else {
				ControlCollection.setOnClick(prev,    new IOpenClanClanAttacksClick(parentClick, (page - 1) , 12));
				ControlCollection.setOnClick(toFirst, new IOpenClanClanAttacksClick(parentClick, 1         , 12));
			}          
			// On the last page the forward buttons are cleared; otherwise they reopen this view at
			// page + 1 or pagesCount. With a single page, all four buttons are cleared.
			if(page == pagesCount) {
				ControlCollection.setOnClick(next,   null);
				ControlCollection.setOnClick(toLast, null);
			} else {
				ControlCollection.setOnClick(next,   new IOpenClanClanAttacksClick(parentClick, (page + 1)  , 12));
				ControlCollection.setOnClick(toLast, new IOpenClanClanAttacksClick(parentClick, pagesCount , 12));
			}

			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
