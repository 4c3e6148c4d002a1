/*
 * Shows paged leaderboards of three kinds: players, clans and clan halls. RatingCategoryControl is
 * the chooser screen, and its three buttons lead to the list. RatingControl.show stores the chosen
 * kind and the selected id, rebuilds the header, and then hands off to the base class's show.
 * update fills the page by copying one template row for each record whose place falls on the
 * current page, stacking the rows 62 units apart and attaching a click handler or a popup to each.
 * Paging state (page, onPage, numRecords, records) lives in GameState.rating, ratingClan and
 * ratingClanHall, and the constructor writes the same rows-per-page value into all three.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2 {
	/// <summary>
	/// Chooser screen with one button per rating kind; it uses the same Header1 object that
	/// RatingControl uses for clan halls.
	/// </summary>
	public class RatingCategoryControl : AnimatedControlWithHeader {
		private UILabel title;
		private GameObject userGo;
		private GameObject clanGo;
		private GameObject clanHallGo;
		
		public RatingCategoryControl() {
			// Looks up the scene objects once by name; the three button objects are kept so update
			// can bind them on every show.
			cntrl = ControlCollection.getInstance().getNamedGO("RatingCategory");
			header = ControlCollection.getInstance().getNamedGO("Header1");
			title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			
			userGo = ControlCollection.getControlChildByName(cntrl, "User");
			clanGo = ControlCollection.getControlChildByName(cntrl, "Clan");
			clanHallGo = ControlCollection.getControlChildByName(cntrl, "ClanHall");
		}
				
		/// <summary>
		/// Hides the rating list with hide type 2 before this screen appears. update runs last
		/// because it reads the inherited myClick field, which base.show has just been given.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int showType) {
			ControlHelper.hideViewPort();
			AnimatedControlWithHeader a = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Rating");
			a.hide(2);
			title.text = TextConstants.RATING();
			base.show(myClick, parentClick, showType);
			update();			
		}
		
		/// <summary>
		/// Binds each button to the opener for its kind (user, clan, clan hall); all three carry
		/// this screen's myClick and the code 10.
		/// </summary>
		public override void update() {
			ControlHelper.selectBackCloseButton(header, this);
			ControlCollection.setOnClick(userGo, new IOpenRatingClick(myClick, 10) );
			ControlCollection.setOnClick(clanGo, new IOpenRatingClanClick(myClick, 10) );
			ControlCollection.setOnClick(clanHallGo, new IOpenRatingClanHallClick(myClick, 10) );
		}		
	}
	
	/// <summary>
	/// Paged list for one rating kind at a time, chosen by ratingType: 1 players, 2 clans, 3 clan
	/// halls.
	/// </summary>
	public class RatingControl : AnimatedControlWithHeader {
		/// <summary>
		/// Vertical step between rows in UI units; the constructor also divides by it to get the
		/// number of rows per page.
		/// </summary>
		private const int DELTA_RECORD_Y = 62;
		/// <summary>
		/// Row objects created by update, kept so clearRecords can destroy them before another page
		/// is drawn.
		/// </summary>
		private List<GameObject> records = new List<GameObject>();
		
		private GameObject header4;
		private GameObject headerClanHall;
		private GameObject ratingRecord;
		private GameObject prevBtn;
		private GameObject nextBtn;
		private GameObject toFirst;
		private GameObject toLast;
		private GameObject headerLine;
		private GameObject footer;
		private UILabel label1;
		private UILabel label2;
		private UILabel label3;
		private UILabel title;
		private GameObject tab1;
		private GameObject tab2;
		private GameObject tab3;
		private GameObject tab4;
		private GameObject sheet;
		private UILabel pageNum;
		/// <summary>
		/// Which list is shown: 1 players, 2 clans, 3 clan halls. The five-argument show sets it,
		/// and setHeader, update, createRatingCard and createPopup all read it.
		/// </summary>
		private int ratingType = 1;
		/// <summary>
		/// Id of the row whose popup is open; createPopup compares it to userId for kind 1 and to
		/// clanId for kind 2.
		/// </summary>
		private int selected;
		
		public RatingControl() {
			cntrl = ControlCollection.getInstance().getNamedGO("Rating");
			
			header4 = ControlCollection.getInstance().getNamedGO("Header4");
			headerClanHall = ControlCollection.getInstance().getNamedGO("Header1");
			title = ControlCollection.getControlChildByName( header4, "Title" ).GetComponent<UILabel>();
			tab1 = ControlCollection.getControlChildByName(header4, "Tab1");
			tab2 = ControlCollection.getControlChildByName(header4, "Tab2");
			tab3 = ControlCollection.getControlChildByName(header4, "Tab3");
			tab4 = ControlCollection.getControlChildByName(header4, "Tab4");
			
			
			headerLine = ControlCollection.getControlChildByName(cntrl, "HeaderLine");
			label1 = ControlCollection.getControlChildByName(headerLine, "Label1").GetComponent<UILabel>();
			label2 = ControlCollection.getControlChildByName(headerLine, "Label2").GetComponent<UILabel>();
			label3 = ControlCollection.getControlChildByName(headerLine, "Label3").GetComponent<UILabel>();
			
			prevBtn = ControlCollection.getControlChildByName(cntrl, "Prev");
			nextBtn = ControlCollection.getControlChildByName(cntrl, "Next");
			toFirst = ControlCollection.getControlChildByName(cntrl, "ToFirst");
			toLast = ControlCollection.getControlChildByName(cntrl, "ToLast");
			sheet = ControlCollection.getControlChildByName(cntrl, "Sheet1");
			// Template row that is filled and then copied once per record.
			ratingRecord = getChildByName("RatingUserRecord");
			pageNum = getChildByName("PageNum").GetComponent<UILabel>();
						
			float pixelSizeAdjustment = GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment;
			float height = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
			float _width = Screen.width * pixelSizeAdjustment;
			GameState.rating.onPage = (int)((height - header4.GetComponent<UISprite>().height - headerLine.GetComponent<UISprite>().height) / DELTA_RECORD_Y);
			// All three rating kinds share this page size, so their paging uses the same row
			// count.
			GameState.ratingClan.onPage = GameState.rating.onPage;
			GameState.ratingClanHall.onPage = GameState.rating.onPage;
			
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			// Pins the footer to the bottom of the screen relative to this control's vertical
			// position.
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y); 
		}
		
		/// <summary>
		/// Chooses which header object the base class will show and fills it for the current kind.
		/// Back/close is wired on both header objects whatever the kind.
		/// </summary>
		private void setHeader() {
			ControlHelper.selectBackCloseButton(header4, this);
			ControlHelper.selectBackCloseButton(headerClanHall, this);
			switch(ratingType) {
				case 1:
					header = header4;
					// Four tabs (power, attack, defence, robbery) send codes 5 to 8 with their tab
					// object and code 11. The highlighted tab follows GameState.rating.type, and a
					// type outside 1 to 4 leaves no tab selected.
					string[] texts = new string[]{TextConstants.POWER(), TextConstants.ATTACK(), TextConstants.DEFENCE(), TextConstants.ROBBERY()};
					IClick[] clicks = new IClick[]{new IOpenRatingClick(parentClick, 5, tab1, 11), new IOpenRatingClick(parentClick, 6, tab2, 11),
						new IOpenRatingClick(parentClick, 7, tab3, 11), new IOpenRatingClick(parentClick, 8, tab4, 11)};
					ControlHelper.setHeader(header4, GameState.currentCity.name, texts, clicks);
				
					switch(GameState.rating.type) {
						case 1: ControlHelper.selectHeader(header4, 1); break;
						case 2: ControlHelper.selectHeader(header4, 2); break;
						case 3: ControlHelper.selectHeader(header4, 3); break;
						case 4: ControlHelper.selectHeader(header4, 4); break;
					}
					break;
				case 2:
					header = header4;
					texts = new string[]{TextConstants.POWER(), TextConstants.ATTACK(), TextConstants.DEFENCE(), TextConstants.ROBBERY()};
					// Same four tabs for clans, but built with the clan opener under the clan
					// rating title; the highlighted tab follows GameState.ratingClan.type.
					clicks = new IClick[]{new IOpenRatingClanClick(parentClick, 5, tab1, 11), new IOpenRatingClanClick(parentClick, 6, tab2, 11),
						new IOpenRatingClanClick(parentClick, 7, tab3, 11), new IOpenRatingClanClick(parentClick, 8, tab4, 11)};
					ControlHelper.setHeader(header4, TextConstants.CLAN_RATING(), texts, clicks);
				
					switch(GameState.ratingClan.type) {
						case 1: ControlHelper.selectHeader(header4, 1); break;
						case 2: ControlHelper.selectHeader(header4, 2); break;
						case 3: ControlHelper.selectHeader(header4, 3); break;
						case 4: ControlHelper.selectHeader(header4, 4); break;
					}
					break;
				case 3:
					// Clan halls use Header1, which has no tabs.
					header = headerClanHall;
					title.text = "ClanHall";
					break;
			}
		}
		
		/// <summary>
		/// Hides the category, clan category and clan hall description screens first. Kind and
		/// selection are stored before setHeader reads them, and then the base class's
		/// three-argument show is called.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int ratingType, int selected, int showType) {
			AnimatedControlWithHeader acater = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("RatingCategory");
			acater.hide(1);
			AnimatedControlWithHeader acatclan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
			acatclan.hide(1);			
			AnimatedControlWithHeader acslan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallDescription");
			acslan.hide(1);			
			
			this.ratingType = ratingType;
			this.selected = selected;
			
			setHeader();
			show(myClick, parentClick, showType);
		}
		
		/// <summary>
		/// The parameterless hide always uses hide type 1.
		/// </summary>
		public override void hide() {
			hide(1);
		}
		
		/// <summary>
		/// Destroys the drawn rows and empties the list before the base hide, so the next show
		/// starts with no rows.
		/// </summary>
		public void hide(int hideType) {
			clearRecords();
			records.Clear();
			base.hide(hideType);
		}
		
		/// <summary>
		/// Sets the column titles and pager buttons for the kind, then redraws the current page.
		/// The Prev, Next, ToFirst and ToLast buttons send codes 1 to 4 with code 12.
		/// </summary>
		public override void update() {
			switch (ratingType) {
				case 1:
					label1.text = TextConstants.NAME();
					label2.text = TextConstants.CLAN();
					label3.text = TextConstants.POINTS();
					ControlCollection.setOnClick(prevBtn, new IOpenRatingClick(parentClick, 1, prevBtn, 12));
					ControlCollection.setOnClick(nextBtn, new IOpenRatingClick(parentClick, 2, nextBtn, 12));
					ControlCollection.setOnClick(toFirst, new IOpenRatingClick(parentClick, 3, toFirst, 12));
					ControlCollection.setOnClick(toLast, new IOpenRatingClick(parentClick, 4, toLast, 12));
					switch(GameState.rating.type) {
						case 1: ControlHelper.selectHeader(header4, 1); break;
						case 2: ControlHelper.selectHeader(header4, 2); break;
						case 3: ControlHelper.selectHeader(header4, 3); break;
						case 4: ControlHelper.selectHeader(header4, 4); break;
					}
					break;
				case 2:
					// For clans the first column holds the clan name and the second the leader;
					// createRatingCard swaps the fields to match.
					label1.text = TextConstants.CLAN_NAME();
					label2.text = TextConstants.LEADER();
					label3.text = TextConstants.POINTS();
					ControlCollection.setOnClick(prevBtn, new IOpenRatingClanClick(parentClick, 1, prevBtn, 12));
					ControlCollection.setOnClick(nextBtn, new IOpenRatingClanClick(parentClick, 2, nextBtn, 12));
					ControlCollection.setOnClick(toFirst, new IOpenRatingClanClick(parentClick, 3, toFirst, 12));
					ControlCollection.setOnClick(toLast, new IOpenRatingClanClick(parentClick, 4, toLast, 12));
					switch(GameState.ratingClan.type) {
						case 1: ControlHelper.selectHeader(header4, 1); break;
						case 2: ControlHelper.selectHeader(header4, 2); break;
						case 3: ControlHelper.selectHeader(header4, 3); break;
						case 4: ControlHelper.selectHeader(header4, 4); break;
					}
					break;
				case 3:
					label1.text = TextConstants.NAME();
					label2.text = TextConstants.CLAN();
					label3.text = TextConstants.POINTS();
					ControlCollection.setOnClick(prevBtn, new IOpenRatingClanHallClick(parentClick, 1, prevBtn, 12));
					ControlCollection.setOnClick(nextBtn, new IOpenRatingClanHallClick(parentClick, 2, nextBtn, 12));
					ControlCollection.setOnClick(toFirst, new IOpenRatingClanHallClick(parentClick, 3, toFirst, 12));
					ControlCollection.setOnClick(toLast, new IOpenRatingClanHallClick(parentClick, 4, toLast, 12));
					break;
			}
			// Destroys the previous page's rows before new ones are placed.
			clearRecords();
			// The first row goes where the template sits, and each later row is 62 units lower.
			int posY = (int)ratingRecord.transform.localPosition.y;
			int page = 0;
			int limit = 0;
			int pageNum = 0;
			// vcol starts on the player records and is replaced by the branch for the current
			// kind. For a kind outside 1 to 3, page and limit stay 0, so any record with a place
			// above 0 is skipped.
			Dictionary<int, RatingRecord>.ValueCollection vcol = GameState.rating.records.Values;
			if (ratingType == 1) {
				vcol = GameState.rating.records.Values;
				// page holds the place just before the first row, computed from the zero-based
				// page index. Total pages are numRecords / onPage + 1 with integer division.
				// Example: 45 records at 18 per page give 2 + 1 = 3 pages, and page index 1 shows
				// "2/3".
				page = GameState.rating.page * GameState.rating.onPage;
				pageNum = (int)GameState.rating.numRecords / GameState.rating.onPage + 1;
				this.pageNum.text = (GameState.rating.page + 1) + "/" + pageNum;
				limit = GameState.rating.onPage;
			} else if (ratingType == 2) {
				vcol = GameState.ratingClan.records.Values;
				page = GameState.ratingClan.page * GameState.ratingClan.onPage;
				pageNum = (int)GameState.ratingClan.numRecords / GameState.ratingClan.onPage + 1;
				this.pageNum.text = (GameState.ratingClan.page + 1) + "/" + pageNum;
				limit = GameState.ratingClan.onPage;
			} else if (ratingType == 3) {
				vcol = GameState.ratingClanHall.records.Values;
				page = GameState.ratingClanHall.page * GameState.ratingClanHall.onPage;
				pageNum = (int)GameState.ratingClanHall.numRecords / GameState.ratingClanHall.onPage + 1;
				this.pageNum.text = (GameState.ratingClanHall.page + 1) + "/" + pageNum;
				limit = GameState.ratingClanHall.onPage;
			}			
			int cntNum = 0;
			foreach (RatingRecord record in vcol) {
				// Only places in (page, page + limit] are kept. Example: page index 1 at 18 per
				// page shows places 19 to 36. Rows appear in the order the dictionary yields them;
				// nothing here sorts by place.
				if (record.place <= page || record.place > page + limit) continue;
				// createRatingCard fills the shared template and returns it, and
				// NGUITools.AddChild copies it under this control. Each row therefore keeps the
				// text written just before its copy was made.
				GameObject card = NGUITools.AddChild(cntrl, createRatingCard(record));
				card.transform.localPosition = new Vector3(0, posY, 0);
				records.Add(card);
				// cntNum is the row's position on the page; createPopup uses it to place the popup
				// differently for the first five rows.
				createPopup(card, record, cntNum);
				NGUITools.SetActive(card, true);
				posY -= DELTA_RECORD_Y;
				cntNum += 1;
			}
		}
		
		/// <summary>
		/// Writes one record into the template row and returns the template itself. The lock icon
		/// is shown only when privacy is 1.
		/// </summary>
		private GameObject createRatingCard(RatingRecord rating) {
			UILabel cNumber = ControlCollection.getControlChildByName(ratingRecord, "Number").GetComponent<UILabel>();
			UILabel cName = ControlCollection.getControlChildByName(ratingRecord, "Name").GetComponent<UILabel>();
			UILabel cClan = ControlCollection.getControlChildByName(ratingRecord, "Clan").GetComponent<UILabel>();
			UILabel cPoints = ControlCollection.getControlChildByName(ratingRecord, "Points").GetComponent<UILabel>();

			GameObject lockObj = ControlCollection.getControlChildByName(ratingRecord, "lock");
			NGUITools.SetActive(lockObj, false);
			if (rating.privacy == 1) {
				NGUITools.SetActive(lockObj, true);
			}
			switch (ratingType) {
				case 1:
					cNumber.text = rating.place.ToString();	
					cClan.text = rating.clanName.ToString();
					cName.text = rating.userName.ToString();
					cPoints.text = rating.points.ToString();	break;
				case 2:
					cNumber.text = rating.place.ToString();	
					// Kind 2 puts the clan name in the Name column and the user name in the Clan
					// column, matching the clan-name/leader titles set in update.
					cClan.text = rating.userName.ToString();
					cName.text = rating.clanName.ToString();
					cPoints.text = rating.points.ToString();	break;
				case 3:
					cNumber.text = rating.place.ToString();	
					cName.text = rating.userName.ToString();
					cClan.text = rating.clanName.ToString();
					cPoints.text = rating.points.ToString();	break;
			}
			return ratingRecord;
			
		}
		
		/// <summary>
		/// Attaches selection behaviour to a row. A row whose id equals selected shows its popup,
		/// and clicking that popup sends code 9 with 0. Any other row sends code 9 with its own id
		/// when clicked. Clan hall rows get neither.
		/// </summary>
		private void createPopup(GameObject card, RatingRecord rating, int num) {
			switch (ratingType) {
				case 1:
					if (rating.userId == selected) {
						var popup = ControlCollection.getControlChildByName(card, "PopupUser");
						// On the first five rows of a page the popup moves 60 units left and takes
						// another panel image.
						if (num < 5) {
							popup.transform.localPosition = new Vector3(-60, 0);
							ControlCollection.setControlImage(popup, "actions_panel_22");
						}
						var writeBtn = ControlCollection.getControlChildByName(popup, "Write");
						var profBtn = ControlCollection.getControlChildByName(popup, "Profile");
						// Write opens a dialog with the user; Profile opens the user's profile
						// with this screen's myClick and code 10.
						ControlCollection.setOnClick(writeBtn, new IOpenDialogClick((int)rating.userId));
						ControlCollection.setOnClick(profBtn, new IOpenUserProfileClick(myClick, (int)rating.userId, 10));
						ControlCollection.setOnClick(popup, new IOpenRatingClick(parentClick, 9, 0, 12));
						NGUITools.SetActive(popup, true);
					} else {
						ControlCollection.setOnClick(card, new IOpenRatingClick(parentClick, 9, rating.userId, 12));
					}
					break;
				case 2:
					// Clan popups have only a profile button, which opens the clan info.
					if (rating.clanId == selected) {
						var popup = ControlCollection.getControlChildByName(card, "PopupClan");
						var profBtn = ControlCollection.getControlChildByName(popup, "Profile");
						ControlCollection.setOnClick(profBtn, new IOpenClanInfoClick(myClick, rating.clanId, 10));
						ControlCollection.setOnClick(popup, new IOpenRatingClanClick(parentClick, 9, 0, 12));
						NGUITools.SetActive(popup, true);
					} else {
						ControlCollection.setOnClick(card, new IOpenRatingClanClick(parentClick, 9, rating.clanId, 12));
					}
					break;
				case 3:
				
					break;
			}
		}
		
		/// <summary>
		/// Destroys every stored row object; only hide empties the list itself.
		/// </summary>
		private void clearRecords() {
			foreach(GameObject go in records) {
				MonoBehaviour.Destroy(go);
			}
		}
	}
}
