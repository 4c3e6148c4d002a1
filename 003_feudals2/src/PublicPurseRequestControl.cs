/*
 * Lets a clan member choose amounts of five resources (food, stone, wood, iron, silver) to ask for
 * from the clan treasury. The constructor caches the labels and the per-resource cards once. show
 * hides the sibling treasury tabs, shows this one, builds the tab header and opens a wait spinner
 * that update later closes. update writes the available amounts, resets the chosen counts to zero,
 * rebuilds selectedResource from those labels and attaches a scroll handler to each card. Each
 * scroll change ends in changeCount, which scales that resource's maximum by the scroll value and
 * rebinds the request button to the whole five-resource selection.
 */
namespace feudals2 {
	using UnityEngine;
	
	class PublicPurseRequestControl : AnimatedControlWithHeader {
		private GameObject footer;
		private GameObject foodCard;
		private GameObject stoneCard;
		private GameObject woodCard;
		private GameObject ironCard;
		private GameObject silverCard;
		private UILabel foodRequested;
		private UILabel stoneRequested;
		private UILabel woodRequested;
		private UILabel ironRequested;
		private UILabel silverRequested;
		private UILabel foodPurse;
		private UILabel stonePurse;
		private UILabel woodPurse;
		private UILabel ironPurse;
		private UILabel silverPurse;
		private UILabel city;
		private GameObject requestButton;
		private UIScrollbarLabel foodScrollLabel;
		private UIScrollbarLabel stoneScrollLabel;
		private UIScrollbarLabel woodScrollLabel;
		private UIScrollbarLabel ironScrollLabel;
		private UIScrollbarLabel silverScrollLabel;
		private UILabel maxFood;
		private UILabel maxStone;
		private UILabel maxWood;
		private UILabel maxIron;
		private UILabel maxSilver;
		private UILabel chosenFood;
		private UILabel chosenStone;
		private UILabel chosenWood;
		private UILabel chosenIron;
		private UILabel chosenSilver;
		/// <summary>
		/// Per-resource selection state keyed by ResourceType constants, each element holding a
		/// maximum and a current count. Only initSelectedCount fills it, so changeCount depends on
		/// update having run first for its key lookup to succeed.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, SelectedResourceElement> selectedResource = new System.Collections.Generic.Dictionary<int, SelectedResourceElement>();	

		public PublicPurseRequestControl()
		{			
			cntrl = ControlCollection.getInstance().getNamedGO("PublicPurseRequest");
			header = ControlCollection.getInstance().getNamedGO("Header3");
			
			foodRequested =  getChildByName("FoodRequested").GetComponent<UILabel>();
			stoneRequested =  getChildByName("StoneRequested").GetComponent<UILabel>();
			woodRequested =  getChildByName("WoodRequested").GetComponent<UILabel>();
			ironRequested =  getChildByName("IronRequested").GetComponent<UILabel>();
			silverRequested =  getChildByName("SilverRequested").GetComponent<UILabel>();

			foodPurse = getChildByName("FoodPurse").GetComponent<UILabel>();
			stonePurse = getChildByName("StonePurse").GetComponent<UILabel>();
			woodPurse = getChildByName("WoodPurse").GetComponent<UILabel>();
			ironPurse = getChildByName("IronPurse").GetComponent<UILabel>();
			silverPurse = getChildByName("SilverPurse").GetComponent<UILabel>();
			
			city = getChildByName("City").GetComponent<UILabel>();
			requestButton = getChildByName("Request");
			
			foodCard = getChildByName("FoodCard");
			stoneCard = getChildByName("StoneCard");
			woodCard = getChildByName("WoodCard");
			ironCard = getChildByName("IronCard");
			silverCard = getChildByName("SilverCard");
			
			// Every card has children with the same names (ScrollValue, FullCount, ChosenCount),
			// so each lookup is scoped to its card. changeCount repeats these lookups by the same
			// names on whichever card it is given.
			foodScrollLabel = ControlCollection.getControlChildByName(foodCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
			stoneScrollLabel = ControlCollection.getControlChildByName(stoneCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
			woodScrollLabel = ControlCollection.getControlChildByName(woodCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
			ironScrollLabel = ControlCollection.getControlChildByName(ironCard, "ScrollValue").GetComponent<UIScrollbarLabel>();	
			silverScrollLabel = ControlCollection.getControlChildByName(silverCard, "ScrollValue").GetComponent<UIScrollbarLabel>();	
			
			maxFood = ControlCollection.getControlChildByName(foodCard, "FullCount").GetComponent<UILabel>();
			maxStone = ControlCollection.getControlChildByName(stoneCard, "FullCount").GetComponent<UILabel>();
			maxWood = ControlCollection.getControlChildByName(woodCard, "FullCount").GetComponent<UILabel>();
			maxIron = ControlCollection.getControlChildByName(ironCard, "FullCount").GetComponent<UILabel>();
			maxSilver = ControlCollection.getControlChildByName(silverCard, "FullCount").GetComponent<UILabel>();
			
			chosenFood = ControlCollection.getControlChildByName(foodCard, "ChosenCount").GetComponent<UILabel>();
			chosenStone = ControlCollection.getControlChildByName(stoneCard, "ChosenCount").GetComponent<UILabel>();
			chosenWood = ControlCollection.getControlChildByName(woodCard, "ChosenCount").GetComponent<UILabel>();
			chosenIron = ControlCollection.getControlChildByName(ironCard, "ChosenCount").GetComponent<UILabel>();
			chosenSilver = ControlCollection.getControlChildByName(silverCard, "ChosenCount").GetComponent<UILabel>();
			
						
			// The footer is pinned to the bottom of the screen relative to the control's own
			// vertical local position.
			footer = ControlCollection.getControlChildByName(cntrl,"Footer");
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
		}		
				
		/// <summary>
		/// The spinner opened at the end of this method is closed only at the end of update.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int showType)
		{
			AnimatedControlWithHeader clanPublicPurse = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanPublicPurse");
			clanPublicPurse.hide(Control.HIDE_TO_BACK_AND_DESTROY);			
			AnimatedControlWithHeader publicPurseGive = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseGive");
			publicPurseGive.hide(Control.HIDE_TO_BACK_AND_DESTROY);
			AnimatedControlWithHeader publicPurseStatistics = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseStatistics");
			publicPurseStatistics.hide(Control.HIDE_TO_BACK_AND_DESTROY);
			
			base.show(myClick, parentClick, showType);	
			setHeader();
			CommonHelper.showWaitSpinnerWindow();
		}
		
		public override void update()
		{
			base.update();
			
			City userInfo =GameState.currentUser.clanHall;

			// A clanHallId of 0 takes the amounts from the clan's own totals and blanks the city
			// label. Otherwise the amounts come from the clan hall city's stores. In both branches
			// the maximum label and the purse label get the same text, e.g. 1500 stored food sets
			// both to "1500".
			if( GameState.currentUser.clan.clanHallId == 0 )
			{				
				maxFood.text = foodPurse.text = GameState.currentUser.clan.clanFood.ToString();
				maxWood.text = woodPurse.text = GameState.currentUser.clan.clanWood.ToString();
				maxStone.text = stonePurse.text = GameState.currentUser.clan.clanStone.ToString();
				maxSilver.text = silverPurse.text = GameState.currentUser.clan.clanSilver.ToString();
				maxIron.text = ironPurse.text = GameState.currentUser.clan.clanIron.ToString();
				city.text = string.Empty;
			}
			else
			{
				maxFood.text = foodPurse.text = userInfo.StoredFood.ToString();
				maxWood.text = woodPurse.text = userInfo.StoredWood.ToString();
				maxStone.text = stonePurse.text = userInfo.StoredStone.ToString();
				maxSilver.text = silverPurse.text = userInfo.StoredSilver.ToString();
				maxIron.text = ironPurse.text = userInfo.StoredIron.ToString();
				// Shows the hall's name and cell, e.g. a city named Oakford at cell 12, 34 gives
				// "Oakford, 12:34".
				city.text = userInfo.name + ", " + userInfo.cellCoordinates.x + ":" + userInfo.cellCoordinates.y;
			}
			
			// Chosen counts go back to "0" on every update. changeCount later parses all five of
			// these labels with int.Parse, so they must always hold plain integers.
			chosenFood.text = chosenWood.text = chosenStone.text = chosenIron.text = chosenSilver.text = "0";
			// Must run after the maximum labels above are written, because it parses them to get
			// each resource's maxCount.
			initSelectedCount();
					
			// A new handler is attached to each scroll bar on every update. Each handler is given
			// this control and its own card, the same pair that changeCount works with.
			foodScrollLabel.setOnChangeScrollBar(new IChangePublicPurseRequestScrollBar(this, foodCard));
			stoneScrollLabel.setOnChangeScrollBar(new IChangePublicPurseRequestScrollBar(this, stoneCard));
			woodScrollLabel.setOnChangeScrollBar(new IChangePublicPurseRequestScrollBar(this, woodCard));	
			ironScrollLabel.setOnChangeScrollBar(new IChangePublicPurseRequestScrollBar(this, ironCard));
			silverScrollLabel.setOnChangeScrollBar(new IChangePublicPurseRequestScrollBar(this, silverCard));
			
			// Shows what the current user has already received from the treasury. The dictionary
			// indexer throws KeyNotFoundException if the user's id is not among the clan members.
			foodRequested.text = GameState.currentUser.clan.dictMembers[GameState.currentUser.id].getFood.ToString();
			stoneRequested.text = GameState.currentUser.clan.dictMembers[GameState.currentUser.id].getStone.ToString();
			woodRequested.text = GameState.currentUser.clan.dictMembers[GameState.currentUser.id].getWood.ToString();
			ironRequested.text = GameState.currentUser.clan.dictMembers[GameState.currentUser.id].getIron.ToString();
			silverRequested.text = GameState.currentUser.clan.dictMembers[GameState.currentUser.id].getSilver.ToString();
			
			CommonHelper.hideWaitSpinnerWindow();
		}
		
		/// <summary>
		/// Clear is required because Dictionary.Add throws on a duplicate key and this runs on
		/// every update. Each maximum comes from parsing label text, so a non-numeric label makes
		/// int.Parse throw.
		/// </summary>
		private void initSelectedCount(){
			selectedResource.Clear();
			
			SelectedResourceElement selElement = new SelectedResourceElement(ResourceType.APEXFOOD, int.Parse(maxFood.text));
			selectedResource.Add(ResourceType.APEXFOOD, selElement);
			
			selElement = new SelectedResourceElement(ResourceType.APEXSTONE, int.Parse(maxStone.text));
			selectedResource.Add(ResourceType.APEXSTONE, selElement);
			
			selElement = new SelectedResourceElement(ResourceType.APEXWOOD, int.Parse(maxWood.text));
			selectedResource.Add(ResourceType.APEXWOOD, selElement);
			
			selElement = new SelectedResourceElement(ResourceType.APEXIRON, int.Parse(maxIron.text));
			selectedResource.Add(ResourceType.APEXIRON, selElement);
			
			selElement = new SelectedResourceElement(ResourceType.APEXSILVER, int.Parse(maxSilver.text));
			selectedResource.Add(ResourceType.APEXSILVER, selElement);
		}
		
		private void setHeader()
		{			
			ControlHelper.selectBackCloseButton(header, this);
			
			string newLabel;
			Clan.Member member = GameState.currentUser.clan.dictMembers[GameState.currentUser.id];
			// Elders and the chief see the delivery title on the middle tab; every other member
			// sees the inquiry title.
			if( member.rang == Constant.Post.CLAN_ELDER_RANGE || member.post == Constant.Post.CHIEF_ID )
				newLabel = TextConstants.DELIVERY_RES();
			else
				newLabel = TextConstants.INQUIRY_RES();
			
			string[] titles =
			{				
				TextConstants.PUBLIC_PURSE(),
				newLabel,
				TextConstants.STATISTICS()
			};
			// The middle click is null because that tab is this screen. selectHeader(header, 2)
			// below marks it, with tabs counted from 1.
			IClick[] icks =
			{
				new IOpenPublicPurseClick(parentClick, Control.HIDE_TO_BACK),
				null,
				new IOpenPublicPurseStatisticsClick(parentClick, Control.HIDE_TO_BACK)
			};
			ControlHelper.setHeader(header, TextConstants.CLAN_TREASURE(), titles, icks);
			ControlHelper.selectHeader(header, 2);
		}	
			
		/// <summary>
		/// Maps the card's GameObject name to its ResourceType. A name matching none of the five
		/// leaves currentResource at 0, so the lookup below would then need a key 0 in
		/// selectedResource.
		/// </summary>
		public void changeCount(GameObject card){
			int currentResource = 0;
			if( card.name == "FoodCard" )
			 	currentResource = ResourceType.APEXFOOD;
			else if( card.name == "StoneCard" )
				currentResource = ResourceType.APEXSTONE;
			else if( card.name == "WoodCard" )
				currentResource = ResourceType.APEXWOOD;
			else if( card.name == "IronCard" )
				currentResource = ResourceType.APEXIRON;
			else if( card.name == "SilverCard" )
				currentResource = ResourceType.APEXSILVER;	
				
			SelectedResourceElement selResourceEl = selectedResource[currentResource];
			
			UIScrollbarLabel scroll = ControlCollection.getControlChildByName(card, "ScrollValue").GetComponent<UIScrollbarLabel>();
			UILabel chosenLabel = ControlCollection.getControlChildByName(card, "ChosenCount").GetComponent<UILabel>();
			
			// The scroll text is read as a float and multiplied by the maximum. For example,
			// maxCount 1200 and value 0.25 give 300. Math.Round sends exact midpoints to the even
			// integer, so maxCount 5 at 0.5 gives 2.
			float value = float.Parse(scroll.text);
			
			selResourceEl.curCount = (int)System.Math.Round(selResourceEl.maxCount * value);
			chosenLabel.text = selResourceEl.curCount.ToString();
			
			// All five chosen labels go into the payload, not only the one that changed, so the
			// request button always carries the whole current selection. Each change binds a new
			// ICallResClick in place of the previous one.
			JSONObject obj = new JSONObject();
			obj.put("food",int.Parse(chosenFood.text));
			obj.put("wood",int.Parse(chosenWood.text));
			obj.put("stone",int.Parse(chosenStone.text));
			obj.put("iron",int.Parse(chosenIron.text));
			obj.put("silver",int.Parse(chosenSilver.text));
			ControlCollection.setOnClick(requestButton,new ICallResClick(obj));
		}			
	}
}
