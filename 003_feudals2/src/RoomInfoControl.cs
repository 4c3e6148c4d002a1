/*
 * Shows a panel with one room's name, level, image and current and next level descriptions, plus
 * the footer actions for building or upgrading it. show() hides the building category, building
 * info and rooms panels, stores the room, shows this panel and calls update(). update() rebuilds
 * the text and then picks a footer state. It first checks the city's room build queue
 * (checkQueue). If the queue is empty it checks restrictions (setRestrictionView), which either
 * lists them or enables the gold and resource buttons. The resource grid is destroyed and rebuilt
 * on every update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace feudals2
{
	public class RoomInfoControl: AnimatedControlWithHeader
	{
		/// <summary>
		/// Local position of the resource cost grid once it is added under the footer.
		/// </summary>
		private const int OFFSET_X = -230;
		private const int OFFSET_Y = -15;
		
		private GameObject header1;
		private UILabel title;

		private UILabel description;
		private UILabel description2;
		private UILabel descriptionNext;
		private UILabel level;

		private GameObject forGoldBtn;
		private UILabel forGoldCost;

		private GameObject forResBtn;

		private GameObject levelBar;
		private UILabel levelBarText;
		
		/// <summary>
		/// Created only when the room has no restrictions and the queue is empty; the next update()
		/// destroys it so grids do not stack up under the footer.
		/// </summary>
		private GameObject resourceGrid;

		private GameObject footer;
		private GameObject footerRestriction;
		private UILabel footerRestrictionText;

		private GameObject footerProgress;
		private GameObject footerProgressFrame;
		private UIProgress queueProgress;
		private UICountDown queueTime;
		private GameObject accelerateButton;
		
		
		
		
		private GameObject roomImage;
		private UISprite scrollBG;

		private UIScrollView scrollView;
		
		/// <summary>
		/// The room shown; while it is null, update() returns without touching any widget.
		/// </summary>
		public Room room;
		
		/// <summary>
		/// Looks up every widget once by name, so each named child must exist in the scene; the
		/// title label comes from the shared "Header1" object, not from this control.
		/// </summary>
		public RoomInfoControl(): base()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("RoomInfo");
			this.header = ControlCollection.getInstance().getNamedGO("Header1");
			this.title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			
			this.footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			this.footerRestriction = ControlCollection.getControlChildByName(cntrl, "FooterRestriction");
			this.footerRestrictionText = ControlCollection.getControlChildByName(footerRestriction, "RestrictionText").GetComponent<UILabel>();
			this.footerProgress = ControlCollection.getControlChildByName(cntrl, "FooterProgress");
			this.footerProgressFrame = ControlCollection.getControlChildByName(footerProgress, "ProgressFrame");
			this.queueProgress = ControlCollection.getControlChildByName(footerProgressFrame, "Progress").GetComponent<UIProgress>();
			this.queueTime = ControlCollection.getControlChildByName(footerProgressFrame, "Time").GetComponent<UICountDown>();
			this.accelerateButton = ControlCollection.getControlChildByName(footerProgress, "Accelerate");
			
			this.description = this.getChildByName("Description1").GetComponent<UILabel>();
			this.level = this.getChildByName("Level").GetComponent<UILabel>();
			this.roomImage = this.getChildByName("RoomImage");

			this.forGoldBtn = ControlCollection.getControlChildByName(cntrl, "ForGold");
			this.forGoldCost = ControlCollection.getControlChildByName(forGoldBtn, "ForGoldCost").GetComponent<UILabel>();

			this.forResBtn = ControlCollection.getControlChildByName(cntrl, "ForRes");

			this.levelBar = ControlCollection.getControlChildByName(cntrl, "LevelBar");
			this.levelBarText = ControlCollection.getControlChildByName(this.levelBar, "LevelText").GetComponent<UILabel>();

			this.scrollBG = this.getChildByName("ScrollBG").GetComponent<UISprite>();

			this.scrollView = ControlCollection.getControlChildByName(this.cntrl, "Scroll View").GetComponent<UIScrollView>();
			
			// Pins all three footer variants to the bottom of the screen, measured from the
			// control's own vertical position.
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerProgress, cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerRestriction, cntrl.transform.localPosition.y);
		}
		
		/// <summary>
		/// The room must be stored before update() runs, because update() reads this.room and
		/// returns early if it is null.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, Room room, int showType)
		{
			this.room = room;
			
			AnimatedControlWithHeader buildingCategoyControll = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingCategory");
			buildingCategoyControll.hide(1);

			AnimatedControlWithHeader buildingInfoControll = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingInfo");
			buildingInfoControll.hide(2);
			
			AnimatedControlWithHeader roomControll = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("Rooms");
			roomControll.hide(2);
			
			// Base show, then the header's back/close button is bound to this control, then the
			// content is filled in.
			this.show(myClick, parentClick, showType);
			ControlHelper.selectBackCloseButton(header, this);
			
			this.update();
		}
		
		/// <summary>
		/// Besides the base hide, turns off the action and progress footers and resets the scroll,
		/// so the next room opens scrolled to the top.
		/// </summary>
		public void hide(int hideType)
		{
			base.hide (hideType);
			NGUITools.SetActive(footer, false);
			NGUITools.SetActive(footerProgress, false);
			scrollView.ResetPosition();
		}
		
		public override void update()
		{
			if (room == null)
				return;
			
			// Removes the grid built by the previous update before a new one may be created.
			if (resourceGrid != null) UnityEngine.Object.Destroy(resourceGrid);
			
			ControlCollection.setControlImage(roomImage, room.imageBig);
			ControlCollection.setOnClick(ControlCollection.getControlChildByName(roomImage, "FAQ"), new IOpenFAQClick((int)TextConstants.FaqID.BUILDINGS_AND_RESEARCHES, room.type));
			
			title.text = room.name;
			// Puts the room name between two private-use glyph characters, with the level number
			// on the next line.
			level.text = "\n \uE06D"+room.name+"\uE06E\n"+room.level + " " + TextConstants.LEVEL();
			description.text = "\n\n• " + TextConstants.CURRENT_LEVEL() + " (" + room.level + "): " + room.description+"\n\n";
			// At the last level only the current level paragraph is shown.
			if (!room.isLastLevel())
			{
				description.text += "• " + TextConstants.NEXT_LEVEL() + " (" + room.NextLevel.level + "): " + room.NextLevel.description;
			}

			// 1 when the current city already has a room of this type (keyed by type), otherwise
			// 0; this decides between upgrade and build.
			int inCity = 0;
			if (GameState.currentCity.rooms.ContainsKey(room.type))
			{
				inCity = 1;
			}
			Room roomForRestrictions = null;
			// For an existing room, costs and restrictions come from the next level, which is null
			// at the last level; in that case the level bar text keeps its previous value. For a
			// new room, the room itself is checked.
			if (inCity == 1)
			{
				roomForRestrictions = room.NextLevel;
				if (roomForRestrictions != null)
					levelBarText.text = TextConstants.UPGRADE_TO() + " " + room.NextLevel.level + " " + TextConstants.LVL();
			}
			else
			{
				roomForRestrictions = room;
				levelBarText.text = TextConstants.BUILD();
			}

			// No next level: hides both purchase buttons, the restriction footer and the lock
			// overlay.
			if (roomForRestrictions == null)
			{
				NGUITools.SetActive(forGoldBtn, false);
				NGUITools.SetActive(forResBtn, false);
				NGUITools.SetActive(footerRestriction, false);
				NGUITools.SetActive(ControlCollection.getControlChildByName(roomImage, "Lock"), false);
				ControlCollection.setLockControlGray(roomImage, false);
			}
			else if (checkQueue(roomForRestrictions) == false) 
			{
				// Reached only when the queue is empty; cost and resource grid are filled in only
				// when no restriction blocked the room.
				if (setRestrictionView(roomForRestrictions, inCity))
				{
					this.forGoldCost.text = roomForRestrictions.costGold.ToString();
					resourceGrid = ControlHelper.createResourceGridForRoom(roomForRestrictions);
					NGUITools.AddChildWithoutInstantiating(footer, resourceGrid);
					resourceGrid.transform.localPosition = new Vector3(OFFSET_X, OFFSET_Y);
				}
			}

			// Re-enables dragging of the scroll background on every refresh.
			scrollBG.GetComponent<UIDragScrollView>().enabled = true;
		}

		/// <summary>
		/// Reads only the first entry of roomEvents and casts it to BuildRoomEvent. It returns true
		/// whenever any event exists, and in that case the purchase buttons are hidden.
		/// </summary>
		private bool checkQueue(Room room)
		{
			if (GameState.currentCity.roomEvents != null
			    && GameState.currentCity.roomEvents.Count > 0) 
			{
				BuildRoomEvent buildRoomEvent = (BuildRoomEvent)GameState.currentCity.roomEvents.Values.First();
				if (buildRoomEvent.roomId == room.id) 
				{
					NGUITools.SetActive(forGoldBtn, false);
					NGUITools.SetActive(forResBtn, false);
					NGUITools.SetActive(footerProgress, true);
					NGUITools.SetActive(footerRestriction, false);
					// Event times are in milliseconds and become seconds here, e.g. start 10000,
					// finish 70000, server time 40000: full 60, passed 30, countdown 30.
					queueProgress.full = (buildRoomEvent.finishTime - buildRoomEvent.startTime) / 1000;
					queueProgress.passed = (ServerTimer.getCurrentServerTime() - buildRoomEvent.startTime) / 1000;
					queueTime.time = queueProgress.full - queueProgress.passed;
					queueTime.start();
					queueProgress.start();
					// The accelerate button is bound to this room's id with the room acceleration
					// type.
					ControlCollection.setOnClick(accelerateButton, new IOpenAccelerateWindowClick(myClick, (int)Acceleration.Type.ROOM, room.id));
				}
				else 
				{
					NGUITools.SetActive(forGoldBtn, false);
					NGUITools.SetActive(forResBtn, false);
					NGUITools.SetActive(footerProgress, false);
					NGUITools.SetActive(footerRestriction, true);
					// Another room is in the queue, so this one cannot be started and the reason
					// is shown instead.
					footerRestrictionText.text = TextConstants.ROOM_QUEUE_NOT_EMPTY();
				}
				
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns false and shows the restriction footer when the room has unmet restrictions;
		/// otherwise it shows and binds the purchase buttons and returns true.
		/// </summary>
		private bool setRestrictionView(Room room, int inCity)
		{
			// Restriction list
			List<string> restrictions = room.getRestrictionString();
			if (restrictions.Count() > 0)
			{
				NGUITools.SetActive(footerRestriction, true);
				// The lock overlay and grayed image appear only for a room not yet built; unmet
				// upgrade requirements leave the image unlocked.
				if(inCity == 1) {
					NGUITools.SetActive(ControlCollection.getControlChildByName(roomImage, "Lock"), false);
					ControlCollection.setLockControlGray(roomImage, false);
				} else {
					NGUITools.SetActive(ControlCollection.getControlChildByName(roomImage, "Lock"), true);
					ControlCollection.setLockControlGray(roomImage, true);
				}
				NGUITools.SetActive(forGoldBtn, false);
				NGUITools.SetActive(forResBtn, false);
				// The restriction header is followed by each restriction on its own line.
				string restrictionText = TextConstants.RESTRICTION_TEXT();
				for (int i = 0; i < restrictions.Count; i++)
				{
					restrictionText += "\n" + restrictions[i];
				}
				this.footerRestrictionText.text = restrictionText;
				return false;
			}
			
			// No restrictions
			NGUITools.SetActive(footerRestriction, false);
			NGUITools.SetActive(ControlCollection.getControlChildByName(roomImage, "Lock"), false);
			ControlCollection.setLockControlGray(roomImage, false);
			NGUITools.SetActive(footerProgress, false);
			
			
			// The gold button is always offered; the resource button is hidden for gold-only
			// rooms.
			NGUITools.SetActive(forGoldBtn, true);
			
			NGUITools.SetActive(forResBtn, true);
			if (room.isOnlyForGold()) {
				NGUITools.SetActive(forResBtn, false);
			} else {
				NGUITools.SetActive(forResBtn, true);
				// With enough resources the button starts the room, passing 0; otherwise it opens
				// a small assistant dialog that links to the premium items window.
				if (GameState.currentCity.resourceEnough(room)) {
					ControlCollection.setOnClick(forResBtn, new IStartRoomClick(room, 0, forResBtn));
				} else {
					ControlCollection.setOnClick(forResBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, (int)Navigation.Tag.ROOM, false, (int)PremiumWindow.ShowType.PREMIUM_ITEMS)));
				}
			}

			if (GameState.currentUser.moneyEnough(room.costGold))
			{
				// The gold path passes 1 to IStartRoomClick together with the gold button.
				ControlCollection.setOnClick(forGoldBtn, new IStartRoomClick(room, 1, forGoldBtn));
			}
			else 
			{
				// Not enough gold: the dialog offers the bank or closing the assistant window
				// fetched here by name.
				AssistantSmallControl assistantSmallControll = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				ControlCollection.setOnClick(forGoldBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), 
				                                                                        new IOpenBankClick(myClick), 
				                                                                        new ICloseClick(assistantSmallControll, false)));
			}
			return true;
		}

	}
}
