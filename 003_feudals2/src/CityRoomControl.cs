/*
 * Builds the city rooms screen: a slider of room cards, a subhead for the timed room bonus, and a
 * footer. The footer shows build buttons with a resource grid, a restriction message, or the
 * progress of a queued room build. update rebuilds every card from the room catalogue and the
 * current city, then reselects either the first card or the remembered one. setCardActive works
 * out the room level to build and passes it to checkQueue, then setRestrictionView. The fields
 * lastSelected, lastSelectedRoom and lastname carry the selection across updates, and dropSelects
 * clears them on hide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2
{
	class CityRoomControl : AnimatedControlWithHeader
	{
		private readonly int MAX_ROOM_LEVEL = 10;
		/// <summary>
		/// Indent applied to the slider on every update; OFFSET_X and OFFSET_Y below place the
		/// resource grid inside the footer.
		/// </summary>
		private readonly int SLIDER_OFFSET = 15;
		private readonly int OFFSET_X = -230;
		private readonly int OFFSET_Y = -15;
		
		GameObject scrollViewGo;
		UIScrollView scrollView;
		UIApexSlider slider;
		
		/// <summary>
		/// Holds the SelectFrame child of each created card in creation order; setCardActive shows
		/// only the frame passed to it and hides the rest, and the list is cleared on update and
		/// hide.
		/// </summary>
		List<GameObject> cards = new List<GameObject>();
		
		/// <summary>
		/// Template card that createCard clones for every room.
		/// </summary>
		GameObject baseCard;
		
		GameObject forGoldBtn;
		UILabel forGoldCost;
		GameObject forResBtn;
		
		GameObject levelBar;
		UILabel levelBarText;
		
		GameObject subhead;
		
		GameObject progressActivateGo;
		UIProgress progressActivate;
		UICountDown progressTextActivate;
		GameObject activateBonusBtn;
		UILabel activateCostLabel;
		
		/// <summary>
		/// Cost grid created for the current selection; it is destroyed before a new one is made so
		/// the footer never holds two.
		/// </summary>
		GameObject resourceGrid;
		GameObject footer;
		
		GameObject footerRestriction;
		UILabel footerRestrictionText;
		
		GameObject footerProgress;
		GameObject footerProgressFrame;
		UIProgress queueProgress;
		UICountDown queueTime;
		GameObject accelerateButton;
		
		/// <summary>
		/// Selection remembered between updates: the select frame, its room, and the room name used
		/// to find the card again by name inside the scroll view.
		/// </summary>
		GameObject lastSelected = null;
		string lastname = null;
		Room lastSelectedRoom = null;
		
		public CityRoomControl ()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("Rooms");
			header = ControlCollection.getInstance().getNamedGO("Header4Respect");
			
			scrollViewGo = ControlCollection.getControlChildByName(cntrl, "ScrollView");
			scrollView = scrollViewGo.GetComponent<UIScrollView>();
			slider = scrollView.GetComponent<UIApexSlider>();
			
			forGoldBtn = ControlCollection.getControlChildByName(cntrl, "ForGold");
			forGoldCost = ControlCollection.getControlChildByName(forGoldBtn, "ForGoldCost").GetComponent<UILabel>();
			forResBtn = ControlCollection.getControlChildByName(cntrl, "ForRes");
			
			levelBar = ControlCollection.getControlChildByName(cntrl, "LevelBar");
			levelBarText = ControlCollection.getControlChildByName(levelBar, "LevelText").GetComponent<UILabel>();
			
			subhead = ControlCollection.getControlChildByName(cntrl, "Subhead");
			progressActivateGo = ControlCollection.getControlChildByName(subhead, "ProgressFrame");
			progressActivate = ControlCollection.getControlChildByName(progressActivateGo, "Progress").GetComponent<UIProgress>();
			progressTextActivate = ControlCollection.getControlChildByName(progressActivateGo, "ProgressText").GetComponent<UICountDown>();
			activateBonusBtn = ControlCollection.getControlChildByName(subhead, "Prolong");
			activateCostLabel = ControlCollection.getControlChildByName(activateBonusBtn, "ProlongCost").GetComponent<UILabel>();
			
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			
			footerRestriction = ControlCollection.getControlChildByName(cntrl, "FooterRestriction");
			footerRestrictionText = ControlCollection.getControlChildByName(footerRestriction, "RestrictionText").GetComponent<UILabel>();
			
			footerProgress = ControlCollection.getControlChildByName(cntrl, "FooterProgress");
			footerProgressFrame = ControlCollection.getControlChildByName(footerProgress, "ProgressFrame");
			queueProgress = ControlCollection.getControlChildByName(footerProgressFrame, "Progress").GetComponent<UIProgress>();
			queueTime = ControlCollection.getControlChildByName(footerProgressFrame, "Time").GetComponent<UICountDown>();
			accelerateButton = ControlCollection.getControlChildByName(footerProgress, "Accelerate");			
			
			baseCard = ControlCollection.getControlChildByName(cntrl, "RoomCard");
			
			// Pin all three footer variants to the bottom of the screen, relative to the control's
			// own vertical position.
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerProgress, cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerRestriction, cntrl.transform.localPosition.y);
		}
		
		/// <summary>
		/// Hides the respect button, shows crystals and fills the four header tabs; the rooms tab
		/// gets a null click because it leads to this same screen.
		/// </summary>
		private void setHeader()
		{
			GameObject respectBtn = ControlCollection.getControlChildByName(header, "RespectBtn");
			GameObject crystalsBtn = ControlCollection.getControlChildByName(header, "Crystal");
			
			NGUITools.SetActive(respectBtn, false);
			NGUITools.SetActive(crystalsBtn, true);
			
			ControlHelper.selectBackCloseButton(header, this);
			
			string[] headerText = {TextConstants.INFO(), TextConstants.ROOMS(), TextConstants.RESPECT_EARN(), TextConstants.RESPECT_SPEND()};
			IClick[] headerClick = {new IOpenBuildingInfoClick(parentClick, GameState.currentCity.mainBuilding, ConstType.BUILDING_INFO_COUNTRY), null, new IOpenCastleRespectContractsClick(parentClick, ConstType.RESPECT_COUNTRY), new IOpenCastleRespectPremiumItemsClick(parentClick, ConstType.RESPECT_COUNTRY)};
			
			ControlHelper.setHeader(header, string.Empty, headerText, headerClick);
			ControlHelper.selectHeader(header, 2);
		}
		
		public void show(IClick myClick, IClick parentClick, int showType)
		{
			// Close the other building and respect screens first so that only this control is
			// visible, then show it and set its header.
			AnimatedControlWithHeader buildingCategory = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingCategory");
			buildingCategory.hide(AnimatedControlWithHeader.CONST_STAY_IN_FUNC);
			
			AnimatedControlWithHeader cntrlBuildingInfo = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
			cntrlBuildingInfo.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			AnimatedControlWithHeader castleRespect = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CastleRespect");
			castleRespect.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			AnimatedControlWithHeader castleRespectPremiumItems = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CastleRespectPremiumItems");
			castleRespectPremiumItems.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			AnimatedControlWithHeader roomInfo = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("RoomInfo");
			roomInfo.hide(AnimatedControlWithHeader.CONST_CHANGE_TO_OTHER);
			
			base.show(myClick, parentClick, showType);
			
			this.setHeader();
		}
		
		public void dropSelects()
		{
			lastSelected = null;
			lastSelectedRoom = null;
			lastname = null;
		}
		
		/// <summary>
		/// Rebuilds the screen from scratch: resets the slider and scroll position, empties the
		/// card list, hides both build buttons and drops the old resource grid before cards are
		/// made again.
		/// </summary>
		public override void update()
		{
			slider.init();
			slider.clear();
			slider.indent = SLIDER_OFFSET;
			scrollView.ResetPosition();
			
			cards.Clear();
			
			NGUITools.SetActive(forGoldBtn, false);
			NGUITools.SetActive(forResBtn, false);
			
			if(resourceGrid != null)
			{
				UnityEngine.Object.Destroy(resourceGrid);
			}
			
			// The bonus subhead is shown only when the city already holds at least one room.
			if(GameState.currentCity.rooms == null || GameState.currentCity.rooms.Count == 0)
			{
				NGUITools.SetActive(subhead, false);				
			}
			else
			{
				NGUITools.SetActive(subhead, true);
			}
			
			// Maps each room to whether the city has it; see createAvalibleRoomList.
			Dictionary<Room, int> avalibleRoomList = createAvalibleRoomList();
			
			PurchaseType activateType;
			// The bonus price comes from the purchase type table; if that entry is absent the
			// error is logged and hide is called.
			if(GameState.purchaseType.TryGetValue(ConstType.PURCHASE_ACTIVATE_ROOM_BONUS, out activateType))
			{
				activateCostLabel.text = activateType.cost.ToString();
			}
			else
			{
				Log.e("ALARM!!!!! Purchase type is missing!!");
				hide();
			}

			// createCard appends each card's select frame to cards, so cards and the dictionary
			// are walked in the same order.
			foreach(KeyValuePair<Room, int> card in avalibleRoomList)
			{
				GameObject go = slider.addBlock(createCard(card.Value, card.Key), card.Key.image);
			}
			
			// While the bonus runs, the bar spans roomBonusMade to roomBonusExpire; for example,
			// made at 1000, expiring at 4600 with server time 2000 gives full 3600, passed 1000
			// and 2600 seconds on the countdown. Otherwise the countdown stops, shows the activate
			// text, and the button gets the activation click.
			if(GameState.currentCity.roomBonusActive())
			{
				ControlCollection.setControlImage(activateBonusBtn, "button_cristal_small_inactive");
				progressActivate.full = GameState.currentCity.roomBonusExpire - GameState.currentCity.roomBonusMade;
				progressActivate.passed = ServerTimer.CurrentServerTimeInSecond - GameState.currentCity.roomBonusMade;
				progressTextActivate.time = progressActivate.full - progressActivate.passed;
				progressTextActivate.start();
				progressActivate.start();
			}
			else
			{
				progressTextActivate.stop();
				progressTextActivate.GetComponent<UILabel>().text = TextConstants.ACTIVATE();
				ControlCollection.setControlImage(activateBonusBtn, "button_cristal_small");
				ControlCollection.setOnClick(activateBonusBtn, new IActivateRoomBonusClick(activateBonusBtn));
			}
			
			// With no remembered selection, the first card and first room are selected; otherwise
			// the card is found by the remembered room name and its select frame reselected.
			// needShowTip is false so a refresh never opens the info window.
			if(cards != null && avalibleRoomList != null && (lastname == null || lastSelectedRoom == null))
			{
				setCardActive(cards.First(), avalibleRoomList.Keys.First(), false);
			}
			else
			{
				GameObject goLast = ControlCollection.getControlChildByName(scrollViewGo, lastname);
				lastSelected = ControlCollection.getControlChildByName(goLast, "SelectFrame");
				setCardActive(lastSelected, lastSelectedRoom, false);
			}
		}
		
		/// <summary>
		/// The parameterless hide uses the stay-in-function mode.
		/// </summary>
		public override void hide()
		{
			hide(AnimatedControlWithHeader.CONST_STAY_IN_FUNC);
		}
		
		/// <summary>
		/// Clears the remembered selection so the next update starts again from the first card.
		/// </summary>
		public void hide(int hideType)
		{
			dropSelects();
			
			base.hide();
			
			cards.Clear();
		}
		
		/// <summary>
		/// Uses only level-1 catalogue entries. For each, it takes the city's own room of that type
		/// if present, tagged ROOM_STATE_BUILD. Otherwise it takes the level-1 catalogue room,
		/// tagged ROOM_STATE_UPGRADE.
		/// </summary>
		private Dictionary<Room, int> createAvalibleRoomList()
		{
			Dictionary<Room, int> res = new Dictionary<Room, int>();
			
			foreach(Room r in GameState.rooms.Values)
			{
				if(r.level != 1)
				{
					continue;
				}
				
				Room rinc;
				if(GameState.currentCity.rooms.TryGetValue(r.type, out rinc))
				{
					res.Add(rinc, ConstType.ROOM_STATE_BUILD);
				}
				else
				{
					res.Add(r, ConstType.ROOM_STATE_UPGRADE);
				}
			}
			return res;
		}
		
		/// <summary>
		/// Clones the template and fills it for one room. The level frame is visible only for rooms
		/// already in the city, the star marks a room at its last level, and a lock with a gray
		/// look marks unmet restrictions. Clicking the card passes its select frame and room to the
		/// selection click.
		/// </summary>
		private GameObject createCard(int inCity, Room room)
		{
			GameObject card = UnityEngine.Object.Instantiate(baseCard) as GameObject;
			
			GameObject levelFrame = ControlCollection.getControlChildByName(card, "Level");
			UILabel levelLabel = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
			UILabel nameLabel = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
			GameObject starFrame = ControlCollection.getControlChildByName(card, "Star");
			GameObject selectFrame = ControlCollection.getControlChildByName(card, "SelectFrame");
			GameObject lockFrame = ControlCollection.getControlChildByName(card, "Lock");
			
			nameLabel.text = room.name;
			ControlCollection.setControlImage(card, room.image);
			
			if(inCity == ConstType.ROOM_STATE_BUILD)
			{
				levelLabel.text = room.level.ToString() + " " + TextConstants.LVL();
				NGUITools.SetActive(levelFrame, true);
			}
			else
			{
				levelLabel.text = 0 + " " + TextConstants.LVL();
				NGUITools.SetActive(levelFrame, false);
			}
			
			NGUITools.SetActive(card, true);
			ControlCollection.setOnClick(card, new ISelectRoomBlockClick(selectFrame, room));
			
			if(room.isLastLevel())
			{
				NGUITools.SetActive(starFrame, true);
			}
			else
			{
				NGUITools.SetActive(starFrame, false);
			}
			
			if(room.checkRestrictions().Count > 0)
			{
				NGUITools.SetActive(lockFrame, true);
				ControlCollection.setLockControlGray(card, true);
			}
			else
			{
				NGUITools.SetActive(lockFrame, false);
				ControlCollection.setLockControlGray(card, false);
			}
			
			cards.Add(selectFrame);
			
			return card;
		}
		
		/// <summary>
		/// Highlights the given select frame, then decides the footer. A room the city already has
		/// targets its NextLevel, which is null at the last level and hides the build buttons and
		/// restriction footer. A room not yet built targets itself and shows the build caption.
		/// </summary>
		public void setCardActive(GameObject select, Room room, bool needShowTip)
		{
			foreach(GameObject go in cards)
			{
				if(select == go)
				{
					NGUITools.SetActive(go, true);
				}
				else
				{
					NGUITools.SetActive(go, false);
				}
			}
			
			// Remove the previous selection's cost grid before a new one may be added below.
			if(resourceGrid != null)
			{
				UnityEngine.Object.Destroy(resourceGrid);
			}
			
			int stateRoom = ConstType.ROOM_STATE_UPGRADE;
			if(GameState.currentCity.rooms.ContainsKey(room.type))
			{
				stateRoom = ConstType.ROOM_STATE_BUILD;
			}
			
			// Clicking the card that is already selected, with tips allowed, opens the room info
			// window.
			if(lastSelected != null && select == lastSelected && needShowTip)
			{
				new IOpenRoomInfoClick(myClick, room, ConstType.ROOM_INFO_NOT_ACTIVE).onClick();
			}
			
			Room rinc;
			if(stateRoom == ConstType.ROOM_STATE_BUILD)
			{
				rinc = room.NextLevel;		
				if(rinc != null)
					levelBarText.text = TextConstants.UPGRADE_TO() + " " + room.NextLevel.level + " " + TextConstants.LVL();
			}
			else
			{
				rinc = room;
				levelBarText.text = TextConstants.BUILD();
			}
			
			// Order matters: a busy queue takes over the footer first, restrictions are checked
			// only when the queue is empty, and the gold cost and resource grid are filled only
			// when nothing blocks the build.
			if(rinc == null)
			{
				NGUITools.SetActive(forGoldBtn, false);
				NGUITools.SetActive(forResBtn, false);
				NGUITools.SetActive(footerRestriction, false);
			}
			else if(checkQueue(rinc)){}
			else if(setRestrictionView(rinc) == true)
			{
				forGoldCost.text = rinc.costGold.ToString();
				
				resourceGrid = ControlHelper.createResourceGridForRoom(rinc);
				NGUITools.AddChildWithoutInstantiating(footer, resourceGrid);
				resourceGrid.transform.localPosition = new Vector3(OFFSET_X, OFFSET_Y);
			}
			
			// Remember this selection so update can restore it and a second click on the same card
			// opens the tip.
			lastSelected = select;
			lastSelectedRoom = room;
			lastname = room.name;
		}
		
		/// <summary>
		/// Returns true whenever the city has any room event, because one event blocks other
		/// builds; the first event is read as a BuildRoomEvent. If it builds this room, the footer
		/// shows its progress and the accelerate button; otherwise it shows the queue-busy message.
		/// </summary>
		private bool checkQueue(Room room)
		{
			if(GameState.currentCity.roomEvents != null && GameState.currentCity.roomEvents.Count > 0)
			{
				BuildRoomEvent bre = (BuildRoomEvent)GameState.currentCity.roomEvents.Values.First();
				
				if(bre.roomId == room.id)
				{
					NGUITools.SetActive(forGoldBtn, false);
					NGUITools.SetActive(forResBtn, false);
					NGUITools.SetActive(footerProgress, true);
					NGUITools.SetActive(footerRestriction, false);
					
					// Event times are divided by TIME_SECONOD_DIVIDER to get the units the bar and
					// countdown use; the countdown gets full minus passed.
					queueProgress.full = (bre.finishTime - bre.startTime) / ConstType.TIME_SECONOD_DIVIDER;
					queueProgress.passed = (ServerTimer.getCurrentServerTime() - bre.startTime) / ConstType.TIME_SECONOD_DIVIDER;
					queueTime.time = queueProgress.full - queueProgress.passed;
					queueTime.start();
					queueProgress.start();
					
					ControlCollection.setOnClick(accelerateButton, new IOpenAccelerateWindowClick(myClick, ConstType.ACCELERATE_ROOM, room.id));
				}
				else
				{
					NGUITools.SetActive(forGoldBtn, false);
					NGUITools.SetActive(forResBtn, false);
					NGUITools.SetActive(footerProgress, false);
					NGUITools.SetActive(footerRestriction, true);
					footerRestrictionText.text = TextConstants.ROOM_QUEUE_NOT_EMPTY();
				}
				
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// With restrictions, it hides both buttons and returns false, listing them one per line
		/// under the heading (two give heading, then A, then B). With none, it shows the gold
		/// button, and the resource button unless the room is gold-only. Each button starts the
		/// build when affordable, otherwise it opens an assistant leading to premium resources or
		/// the bank.
		/// </summary>
		private bool setRestrictionView(Room room)
		{
			List<string> restrictions = room.getRestrictionString();
			if(restrictions.Count() > 0)
			{
				NGUITools.SetActive(footerRestriction, true);
				NGUITools.SetActive(forGoldBtn, false);
				NGUITools.SetActive(forResBtn, false);
				
				string text = TextConstants.RESTRICTION_TEXT();
				for(int i = 0; i < restrictions.Count; i++)
				{
					text += "\n" + restrictions[i];
				}
				footerRestrictionText.text = text;
				
				return false;
			}
			
			NGUITools.SetActive(footerRestriction, false);
			NGUITools.SetActive(footerProgress, false);
			NGUITools.SetActive(forGoldBtn, true);
			NGUITools.SetActive(forResBtn, true);
			
			if(room.isOnlyForGold())
			{
				NGUITools.SetActive(forResBtn, false);
			}
			else
			{
				NGUITools.SetActive(forResBtn, true);
				if(GameState.currentCity.resourceEnough(room))
				{
					ControlCollection.setOnClick(forResBtn, new IStartRoomClick(room, ConstType.ROOM_BUILD_FOR_RESOURCES, forResBtn));
				}
				else
				{
					ControlCollection.setOnClick(forResBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, ConstType.PREMIUM_RESOURCES_OTHER, false, ConstType.ASSISTANT_ROOM)));
				}
			}
			
			if(GameState.currentUser.moneyEnough(room.costGold))
			{
				ControlCollection.setOnClick(forGoldBtn, new IStartRoomClick(room, ConstType.ROOM_BUILD_FOR_GOLD, forGoldBtn));
			}
			else
			{
				AssistantSmallControl assistantSmall = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				ControlCollection.setOnClick(forGoldBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(assistantSmall, false)));
			}
			
			return true;
		}
	}
}
