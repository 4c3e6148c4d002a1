/*
 * Drives a slide-up panel that lists the current city's running timers for one category at a time:
 * army movements, construction, troop recruitment or sciences. A caller picks a category with
 * show(int), which starts the show2 coroutine. show2 raises or lowers the panel, or shows it
 * plainly, then calls update2. update2 clears the slider and refills it through one fill method
 * per category. The fill methods build cards from a shared prefab with createButtonCard,
 * createCard and createEmptyCard and add them to the slider. The shared state is the chosen
 * category, the showProgresses flag and the resting position computed once in the constructor.
 */
using feudals2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SynelixFeudals;

namespace feudals2
{
	class ProgressAgregatorControl : Control
	{
		/// <summary>
		/// Selected progress category; -1 means none is chosen, and show2 uses it together with
		/// showProgresses to decide whether to raise, lower or only show the panel.
		/// </summary>
		public int category = -1;
		/// <summary>
		/// True while the panel is raised to list progresses; update2 fills the slider only when it
		/// is set.
		/// </summary>
		public bool showProgresses = false;
		UIScrollView scrollView;
		GameObject scrollGameObject;
		UIApexSlider slider;

		GameObject nullWindow;
		GameObject cardPrefab;

		GameObject titleGO;
		UILabel titleLabel;
		UILabel noneActionLabel;
		UILabel link1;
		UILabel link2;

		/// <summary>
		/// Lowered resting position; x is the control's starting local x and y depends on the
		/// aspect ratio, and every tween in this class is relative to it.
		/// </summary>
		Vector2 nativePosition;
		/// <summary>
		/// Set by show(int) when the category changes, so update2 scrolls the list back to the
		/// start a second time after refilling.
		/// </summary>
		bool resetPosition;
		/// <summary>
		/// Finds the panel and its named children once and caches them, so later methods assume
		/// these child names exist under the "ProgressAgregator" object.
		/// </summary>
		public ProgressAgregatorControl() : base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ProgressAgregator");
			scrollGameObject = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = scrollGameObject.GetComponent<UIScrollView>();
			slider = scrollGameObject.GetComponent<UIApexSlider>();
			nullWindow = ControlCollection.getControlChildByName(cntrl, "NullWindow");
			titleGO = ControlCollection.getControlChildByName(cntrl, "Title");
			titleLabel = titleGO.GetComponent<UILabel>();


			noneActionLabel = ControlCollection.getControlChildByName(cntrl, "NoProgress").GetComponent<UILabel>();
			link1 = ControlCollection.getControlChildByName(cntrl, "Link1").GetComponent<UILabel>();
			link2 = ControlCollection.getControlChildByName(cntrl, "Link2").GetComponent<UILabel>();

			moveLeftScreen();

			// Any aspect ratio other than Wide or Standart keeps y at 0.
			float positionY = 0;

			if (GameState.aspectRatio == AspectRatios.Wide)
			{
				positionY = -869;
			}
			else if (GameState.aspectRatio == AspectRatios.Standart)
			{
				positionY = -989;
			}

			// For Wide this gives y = -869, so moveUp later tweens to -869 + 836 = -33; for
			// Standart it tweens from -989 to -153.
			nativePosition = new Vector2(cntrl.transform.localPosition.x, positionY);

			// Template that every card in the list is cloned from.
			cardPrefab = ControlCollection.getInstance().getNamedGO("ProgressAgregatorCard");
		}

		/// <summary>
		/// Raises the panel 836 units above its resting y over 0.3 s and marks it as showing
		/// progresses.
		/// </summary>
		public void moveUp()
		{
			ViewPortRight viewportRight = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");

			// When the right viewport's side bar is shown, an IShowViewportRightClick built with
			// false is fired first, before the panel moves.
			if (viewportRight.ShowSideBar) {
				IShowViewportRightClick showRight = new IShowViewportRightClick(false);
				showRight.onClick();
			}

			showProgresses = true;
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y + 836));
		}

		/// <summary>
		/// Lowers the panel back to its resting y and clears the title, so a stale category name is
		/// not left on the label.
		/// </summary>
		public void moveDown()
		{
			titleLabel.text = String.Empty;
			showProgresses = false;
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y));
		}

		/// <summary>
		/// Entry point for opening a category; pass -1 to leave the progress view. The real work
		/// runs in a coroutine on API.mainThread.
		/// </summary>
		public void show(int progressCategory)
		{
			// Compares with the previous category before overwriting it. Reopening the same
			// category keeps the scroll position; switching to another one resets it.
			resetPosition = !(this.category == progressCategory);
			this.category = progressCategory;
			API.mainThread.StartCoroutine(show2());
		}

		/// <summary>
		/// Places the control 60 units below its resting position and tweens it up over 0.3 s, so
		/// it slides in.
		/// </summary>
		public override void show()
		{
			base.show();
			cntrl.transform.localPosition = new Vector2(nativePosition.x, nativePosition.y - 60);
			TweenPosition.Begin(cntrl, 0.3f, nativePosition);
		}

		/// <summary>
		/// Slides the panel 60 units down and hides the title, the placeholder window, the
		/// empty-state label and both links. It then clears the slider and defers the base hide.
		/// </summary>
		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x, nativePosition.y - 60));
			NGUITools.SetActive(titleGO, false);
			NGUITools.SetActive(nullWindow, false);
			NGUITools.SetActive(noneActionLabel.gameObject, false);
			NGUITools.SetActive(link1.gameObject, false);
			NGUITools.SetActive(link2.gameObject, false);
			slider.clear();
			showProgresses = false;
			// The base hide runs from a coroutine after the wait, so the panel is still active
			// while the downward tween plays.
			API.mainThread.StartCoroutine(hideControl(this));
		}

		/// <summary>
		/// Static coroutine that waits and then calls parentHide. It cannot call control.hide(),
		/// because that would run this override again and restart the tween.
		/// </summary>
		static IEnumerator hideControl(ProgressAgregatorControl control)
		{
			yield return new WaitForTime(300);
			control.parentHide();
		}

		/// <summary>
		/// Exposes the base class hide so the static coroutine can reach it past the override.
		/// </summary>
		void parentHide()
		{
			base.hide();
		}

		/// <summary>
		/// State machine for show(int). Yielding true delays the work by one frame.
		/// </summary>
		public IEnumerator show2()
		{
			yield return true;

			// Four cases. If not showing and a category is set, the panel rises. If showing and
			// the category is -1, it drops. If not showing and the category is -1, it only slides
			// in and stops. If showing with a category, it stays up and is refreshed.
			if (!showProgresses && category != -1)
			{
				moveUp();
			}
			else if (showProgresses && category == -1)
			{
				moveDown();
			}
			else if (category == -1)
			{
				show();
				yield break;
			}

			// Only the army category sends requests before the list is rebuilt. The other listed
			// categories do nothing at this point.
			if (showProgresses)
			{
				switch (category)
				{
					case 4://army
						PostHelper.getArmyMovement();
						PostHelper.getUserCarriages();
						PostHelper.getCityReinforce(GameState.currentCity.id);
						break;

					case 1://construction
						break;

					case 6://troups
						break;

					case 3://sciense
						break;
				}
			}

			// Fills from the data already in GameState, right after the army requests are sent.
			update2();
			yield break;
		}

		/// <summary>
		/// Refreshes the list one frame later through update1, so callers can trigger it from
		/// anywhere.
		/// </summary>
		public override void update()
		{
			API.mainThread.StartCoroutine(update1());
		}

		/// <summary>
		/// Rebuilds the list. Old cards are cleared, the empty-state label and both links are
		/// hidden, and the fill method for the category may show them again.
		/// </summary>
		void update2()
		{
			if (showProgresses)
			{
				NGUITools.SetActive(titleGO, true);
				NGUITools.SetActive(nullWindow, true);
				NGUITools.SetActive(noneActionLabel.gameObject, false);
				NGUITools.SetActive(link1.gameObject, false);
				NGUITools.SetActive(link2.gameObject, false);
				// Clicking the placeholder window runs an IOpenProgressAgregatorClick.
				ControlCollection.setOnClick(nullWindow, new IOpenProgressAgregatorClick());

				// Scrolls to the start before refilling, then again after refilling only when the
				// category changed.
				scrollView.ResetPosition();
				slider.clear();
				slider.init();
				// A category outside 4, 1, 6 and 3 fills nothing and still gets the trailing empty
				// card.
				switch (category)
				{
					case 4://army
						fillArmy();
						break;

					case 1://construction
						fillBuildings();
						break;

					case 6://troups
						fillTroops();
						break;

					case 3://sciense
						fillSciences();
						break;
				}
				// Every filled list ends with one blank card from createEmptyCard, including the
				// empty state.
				slider.addBlock(createEmptyCard(), "EmptyCard");
				if (resetPosition)
				{
					scrollView.ResetPosition();
				}
			}
			else
			{
				NGUITools.SetActive(titleGO, false);
				NGUITools.SetActive(nullWindow, false);
				slider.clear();
			}
		}

		public IEnumerator update1()
		{
			yield return true;
			update2();
			yield break;
		}

		/// <summary>
		/// Lists the science studies and troop upgrade researches of the current city. When there
		/// are none, it shows an empty-state message with two links.
		/// </summary>
		void fillSciences()
		{
			titleLabel.text = TextConstants.SCIENCES_AND_UPGRADES();

			// Checks the combined count, so one science or one research is enough to skip the
			// empty state.
			if (GameState.currentCity.scienceEvents.Count + GameState.currentCity.researchEvents.Count != 0)
			{
				foreach (Science sc in GameState.currentCity.scienceEvents.Keys)
				{
					BuildScienceEvent bsc = (BuildScienceEvent)GameState.currentCity.scienceEvents[sc];

					// The (int) cast applies to the millisecond difference before the division.
					// For a start of 1,000,000 ms, a finish of 1,060,000 ms and a current time of
					// 1,030,000 ms, this gives a full time of 60 s and a passed time of 30 s, so
					// the countdown shows 30 s.
					int progressBarFullTime = (int)(bsc.finishTime - bsc.startTime) / 1000;
					int progressBarPassedTime = (int)(ServerTimer.getCurrentServerTime() - bsc.startTime) / 1000;

					// Card and slider block share the name "Science" plus the science id. Clicking
					// the progress element opens the science window for the science's group type.
					GameObject card = createButtonCard(2, sc.name, progressBarFullTime, progressBarPassedTime, "Science" + sc.id, new IOpenScienceWindowClick(null, sc.group_type, 10));
					slider.addBlock(card, "Science" + sc.id);
					GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");
					UILabel accelerateBtnText = ControlCollection.getControlChildByName(accelerateBtn, "Label").GetComponent<UILabel>();
					GameObject needHelpBtn = ControlCollection.getControlChildByName(card, "NeedHelp");
					GameObject helpGo = ControlCollection.getControlChildByName(card, "HelpGo");

					NGUITools.SetActive(accelerateBtn, true);
					NGUITools.SetActive(needHelpBtn, false);
					NGUITools.SetActive(helpGo, false);
					ControlCollection.setButtonImages(accelerateBtn, "progress_btn_normal", "progress_btn_normal", "progress_btn_pressed", "progress_btn_normal");
					// Accelerate opens the accelerate window with type 2 and the science id.
					ControlCollection.setOnClick(accelerateBtn, new IOpenAccelerateWindowClick(null, 2, bsc.scienceId));
					// The updater is given the violet sprites, an IFinishScienceClick for the
					// queue id, the FREE text and a time in seconds 180 s before the finish time.
					// The finish time is in ms and is divided by 1000.
					UIButtonUpdater cc = accelerateBtn.AddComponent<UIButtonUpdater>();
					cc.setParams(accelerateBtn, "progress_btn_violet_normal", "progress_btn_violet_pressed", new IFinishScienceClick(bsc.queueId), accelerateBtnText, TextConstants.FREE(), bsc.finishTime / 1000L - 180L);
				}

				foreach (Research research in GameState.currentCity.researchEvents.Keys)
				{
					// Research events give timed cards without an accelerate button; createCard
					// already hides the button, and it is hidden again below.
					ResearchingEvent resEvent = (ResearchingEvent)GameState.currentCity.researchEvents[research];

					long startTime = resEvent.startTime;
					long finishTime = resEvent.finishTime;

					int fullTime = (int)(finishTime - startTime) / 1000;
					int passedTime = (int)(ServerTimer.getCurrentServerTime() - startTime) / 1000;

					UnitUpgrade upgrade = research.getUpgrade();
					TroopInfo ti = GameState.troopShop[upgrade.troopId];
					string upgradeText = String.Empty;

					// An upgrade type other than 1 or 2 leaves the type text empty, which still
					// gives a text such as "name:  3 level".
					if (upgrade.upgradeType == 1)
					{
						upgradeText = TextConstants.ATTACK();
					}
					else if (upgrade.upgradeType == 2)
					{
						upgradeText = TextConstants.DEFENCE();
					}

					// The text format is troop name, colon, attack or defence, the upgrade level,
					// then the lowercase level word.
					string text = String.Format("{0}: {1} {2} {3}", ti.name, upgradeText, upgrade.upgradeLevel, TextConstants.LEVEL_LOWER());

					GameObject card = createCard(2, text, fullTime, passedTime, "Research" + research.id, new IOpenTroopUpgradeWindowClick(null, 10));
					GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");
					NGUITools.SetActive(accelerateBtn, false);
					slider.addBlock(card, "Research" + research.id);
				}
			}
			else
			{
				// Empty state: the message and both links are shown, and each link click is
				// wrapped in an ICloseClick built with this control.
				NGUITools.SetActive(noneActionLabel.gameObject, true);
				NGUITools.SetActive(link1.gameObject, true);
				NGUITools.SetActive(link2.gameObject, true);
				noneActionLabel.text = TextConstants.SCIENCES_NOT_STUDY();
				link1.text = "• " + TextConstants.UPGRADE_TROOPS() + " >";
				link1.GetComponent<BoxCollider>().size = new Vector2(350, 32);
				link2.text = "• " + TextConstants.STUDY_SCIENCES() + " >";

				// If the city has no building of type 27, the first link opens the small assistant
				// with a notice instead of the troop upgrade window.
				ObjectPosition task = CommonHelper.getCityBuildingByType(27);
				IClick click = null;
				if (task != null)
				{
					click = new IOpenTroopUpgradeWindowClick(myClick, 10);
				}
				else
				{
					AssistantSmallControl ac = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
					click = new IOpenAssistantSmallClick(TextConstants.NEED_BUILD_WAR_ACADEMY(), TextConstants.OK(), new ICloseClick(ac, false));
				}

				// The link's collider was widened to 350 by 32 above, so the whole link text can
				// be clicked.
				ControlCollection.setOnClick(link1.gameObject, new ICloseClick(this, click, false));

				IClick click1 = null;

				// Same pattern for the second link, gated on a building of type 12. Without that
				// building the link opens a notice; with it, the science window opens.
				ObjectPosition task1 = CommonHelper.getCityBuildingByType(12);
				if (task1 == null)
				{
					AssistantSmallControl ac = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");

					click1 = new IOpenAssistantSmallClick(TextConstants.UNIVERSICY_REQUIRED(), TextConstants.OK(), new ICloseClick(ac, false));
				}
				else
				{
					click1 = new IOpenScienceWindowClick(null, 1, 10);
				}

				ControlCollection.setOnClick(link2.gameObject, new ICloseClick(this, click1, false));
			}
		}

		/// <summary>
		/// Lists every unit production entry across all queue lists, each as a timed card with an
		/// accelerate button.
		/// </summary>
		void fillTroops()
		{
			titleLabel.text = TextConstants.TRAIN_TROOPS();

			if (GameState.currentCity.unitProductionQueue.Count != 0)
			{
				foreach (List<UnitProduction> up_list in GameState.currentCity.unitProductionQueue.Values)
				{
					foreach (UnitProduction up in up_list)
					{
						// Here the times are already in seconds: buildTime and globalStartTime are
						// subtracted directly. Only the server time, which is in ms, is divided by
						// 1000.
						int fullTime = (int)(up.buildTime - up.globalStartTime);
						// Division binds before subtraction. With a current time of 5,000,000 ms
						// and a start of 4,900 s, the passed time is 5,000 - 4,900 = 100 s.
						int passedTime = (int)(ServerTimer.getCurrentServerTime() / 1000-  up.globalStartTime);

						string text = string.Format(TextConstants.RECRUITMENT_COLON(), GameState.troopShop[up.troopId].name, up.troopCount);

						// Cards are named "Troop" plus the troop id, so entries for the same troop
						// type get the same name.
						GameObject card = createButtonCard(2, text, fullTime, passedTime, "Troop" + up.troopId, new IOpenTroopUpgradeWindowClick(myClick, 10));
						slider.addBlock(card, "Troop" + up.troopId);

						GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");
						GameObject needHelpBtn = ControlCollection.getControlChildByName(card, "NeedHelp");
						GameObject helpGo = ControlCollection.getControlChildByName(card, "HelpGo");
						NGUITools.SetActive(accelerateBtn, true);
						NGUITools.SetActive(needHelpBtn, false);
						NGUITools.SetActive(helpGo, false);

						// Accelerate opens the accelerate window with type 3 and the production id
						// narrowed to int.
						ControlCollection.setOnClick(accelerateBtn, new IOpenAccelerateWindowClick(null, 3, (int)up.id));
					}
				}
			}
			else
			{
				// Empty state: only the first link is shown, and it opens the troop purchase
				// window.
				NGUITools.SetActive(noneActionLabel.gameObject, true);
				NGUITools.SetActive(link1.gameObject, true);
				NGUITools.SetActive(link2.gameObject, false);

				noneActionLabel.text = TextConstants.TROOPS_NOT_RECRUIT();
				link1.text = "• " + TextConstants.RECRUIT_TROOPS() + " >";
				link1.GetComponent<BoxCollider>().size = new Vector2(300, 32);
				ControlCollection.setOnClick(link1.gameObject, new ICloseClick(this, new IOpenTroopBuyWindowClick(myClick, 1, 4, 11), false));
			}
		}

		/// <summary>
		/// Lists building upgrades, room builds and building demolitions for the current city.
		/// </summary>
		void fillBuildings()
		{
			titleLabel.text = TextConstants.CONSTRUCTION();

			// Any non-empty queue among the three is enough to show cards instead of the empty
			// message.
			if (GameState.currentCity.buildingQueue.Count + GameState.currentCity.roomEvents.Count + GameState.currentCity.buildingDestroyQueue.Count != 0)
			{
				foreach (City.BuildingQueueElement bqe in GameState.currentCity.buildingQueue)
				{
					ObjectPosition building = GameState.currentCity.getBuildingByBuildingLocation(bqe.locationId);
					// Queue entries whose building, base object, info table or info for the
					// current level is missing are skipped silently.
					if (building != null && building.baseObject != null && building.baseObject.buildingInfo != null && building.baseObject.buildingInfo[building.buildingLevel] != null)
					{
						string cardText;
						// State 1 labels the current level. Any other state labels the next level,
						// so a level 3 building reads "(4 level)".
						if (building.state == 1)
						{
							cardText = building.baseObject.buildingName + " (" + building.buildingLevel + " " + TextConstants.LEVEL() + ")";
						}
						else
						{
							cardText = building.baseObject.buildingName + " (" + (building.buildingLevel + 1) + " " + TextConstants.LEVEL() + ")";
						}
						GameObject card;
						// A start time of 0 gives an untimed card. Progress is not filled, so the
						// timer shows "???", and the accelerate button is greyed and reads "in
						// queue".
						if (bqe.startTime == 0)//awaiting progress action
						{
							card = createButtonCard(2, cardText, 0, 0, "BuildProgress" + bqe.locationId, false, new IOpenBuildingInfoClick(null, building, 10));

							GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");
							UILabel accelerateBtnText = ControlCollection.getControlChildByName(accelerateBtn, "Label").GetComponent<UILabel>();

							ControlCollection.setControlGray(accelerateBtn, true);
							accelerateBtnText.text = TextConstants.IN_QUEUE();
						}
						else
						{
							// Same millisecond-to-second conversion as the science cards.
							int fullTime = (int)(bqe.finishTime - bqe.startTime) / 1000;
							int passedTime = (int)(ServerTimer.getCurrentServerTime() - bqe.startTime) / 1000;
							card = createButtonCard(2, cardText, fullTime, passedTime, "BuildProgress" + bqe.locationId, new IOpenBuildingInfoClick(null, building, 10));

							GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");
							GameObject needHelpBtn = ControlCollection.getControlChildByName(card, "NeedHelp");
							GameObject helpGo = ControlCollection.getControlChildByName(card, "HelpGo");

							UIButtonUpdater bscl = accelerateBtn.AddComponent<UIButtonUpdater>();
							UILabel accelerateBtnText = ControlCollection.getControlChildByName(accelerateBtn, "Label").GetComponent<UILabel>();

							NGUITools.SetActive(accelerateBtn, true);
							NGUITools.SetActive(needHelpBtn, false);
							NGUITools.SetActive(helpGo, false);

							ControlCollection.setOnClick(accelerateBtn, new IOpenAccelerateWindowClick(null, 1, bqe.locationId));

							accelerateBtnText.text = TextConstants.ACCELERATE();
							ControlCollection.setButtonImages(accelerateBtn, "progress_btn_normal", "progress_btn_normal", "progress_btn_pressed", "progress_btn_normal");
							// As with sciences, the updater gets IFinishBuildingClick for the
							// queue id and a time 180 s before the finish.
							bscl.setParams(accelerateBtn, "progress_btn_violet_normal", "progress_btn_violet_pressed", new IFinishBuildingClick(bqe.queueId), accelerateBtnText, TextConstants.FREE(), bqe.finishTime / 1000L - 180L);
						}

						GameObject block = slider.addBlock(card, "BuildProgress" + bqe.locationId);
					}
				}

				// Every room event becomes a timed card. Accelerate uses type 5 with the room id,
				// and no updater is configured for the button.
				foreach (BuildRoomEvent roomEvent in GameState.currentCity.roomEvents.Values)
				{
					int fullTime = (int)(roomEvent.finishTime - roomEvent.startTime) / 1000;
					int passedTime = (int)(ServerTimer.getCurrentServerTime() - roomEvent.startTime) / 1000;

					// The room id must exist in GameState.rooms; the indexer is used without a
					// check.
					Room room = GameState.rooms[roomEvent.roomId];
					string text = room.name + " (" + room.level + " " + TextConstants.LEVEL() + ")";
					GameObject card = createButtonCard(2, text, fullTime, passedTime, "BuildRoomProgress" + roomEvent.roomId, new IOpenCityRoomClick(null, 10));
					GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");
					GameObject needHelpBtn = ControlCollection.getControlChildByName(card, "NeedHelp");
					GameObject helpGo = ControlCollection.getControlChildByName(card, "HelpGo");

					UIButtonUpdater bscl = accelerateBtn.AddComponent<UIButtonUpdater>();
					UILabel accelerateBtnText = ControlCollection.getControlChildByName(accelerateBtn, "Label").GetComponent<UILabel>();

					NGUITools.SetActive(accelerateBtn, true);
					NGUITools.SetActive(needHelpBtn, false);
					NGUITools.SetActive(helpGo, false);

					ControlCollection.setOnClick(accelerateBtn, new IOpenAccelerateWindowClick(null, 5, roomEvent.roomId));
					accelerateBtnText.text = TextConstants.ACCELERATE();

					GameObject block = slider.addBlock(card, "BuildRoomProgress" + roomEvent.roomId);
				}

				// Demolitions use the long-bar card with the red color (1) and have no buttons.
				// Unlike the build queue, the building is looked up without a null check.
				foreach (City.BuildingQueueElement bqe in GameState.currentCity.buildingDestroyQueue)
				{
					int fullTime = (int)(bqe.finishTime - bqe.startTime) / 1000;
					int passedTime = (int)(ServerTimer.getCurrentServerTime() - bqe.startTime) / 1000;
					ObjectPosition building = GameState.currentCity.getBuildingByCityBuildingId(bqe.buildingId);
					string buildingName = building.baseObject.buildingName + " (" + building.buildingLevel + " " + TextConstants.LEVEL() + ")";
					string cardText = String.Format(TextConstants.PROCESS_DESTROY_BUILDING(), buildingName);
					// The card name uses the building id, while the slider block key uses the
					// location id.
					GameObject card = createCard(1, cardText, fullTime, passedTime, "Destroy" + building.id, new IOpenBuildingInfoClick(null, building, 10));

					GameObject block = slider.addBlock(card, "DestroyProgress" + bqe.locationId);
				}
			}
			else
			{
				// Empty state: a single link, widened to 450 by 32, opens the building category
				// choice.
				NGUITools.SetActive(noneActionLabel.gameObject, true);
				NGUITools.SetActive(link1.gameObject, true);
				NGUITools.SetActive(link2.gameObject, false);
				noneActionLabel.text = TextConstants.NOTHING_BUILD();
				link1.text = "• " + TextConstants.START_TO_BUILD() + " >";
				link1.GetComponent<BoxCollider>().size = new Vector2(450, 32);
				ControlCollection.setOnClick(link1.gameObject, new ICloseClick(this, new IOpenBuildingCategoryClick(myClick), false));
			}
		}

		/// <summary>
		/// Lists army movements, resource carriages and stationed reinforcements involving the
		/// current city. Each kind uses its own card style and buttons.
		/// </summary>
		void fillArmy()
		{
			titleLabel.text = TextConstants.ARMY_MOVEMENT();
			if (GameState.armyMovement.Count + GameState.carriageMovement.Count + GameState.reinforce.Count != 0)
			{
				// The house of shadow level stays 0 when the city has none, so a hostile army's
				// origin stays hidden.
				int houseOfShadowLevel = 0;
				if (GameState.currentCity.houseOfShadow != null)
					houseOfShadowLevel = GameState.currentCity.houseOfShadow.buildingLevel;
				foreach (int key in GameState.armyMovement.Keys)
				{
					// Only the first army in each movement list is shown.
					Army fa = GameState.armyMovement[key][0];
					int fullTime = (int)(fa.moveFinish - fa.moveStart) / 1000;
					int passedTime = (int)(ServerTimer.getCurrentServerTime() - fa.moveStart) / 1000;

					string cardText = string.Empty;
					int progressSide = 0;
					bool isYours = true;
					// Coordinates are packed as y * 10000 + x. For 2350417, x = 417 and y = 235.
					string positionLastX1 = string.Empty + fa.lastCityCoord % 10000;
					string positionLastY1 = string.Empty + fa.lastCityCoord / 10000;
					string positionX = string.Empty + fa.destCityCoord % 10000;
					string positionY = string.Empty + fa.destCityCoord / 10000;
					string enemy_name = TextConstants.UNKNOWN_CITY();
					bool need_hsh = false;
					// Each case sets the text, whether the card is the player's own, the progress
					// color (1 red, 2 blue, 3 green) and need_hsh. need_hsh is later passed as the
					// progress-fill flag, so when it is false the timer shows "???" instead of
					// counting down. An unlisted mission type keeps an empty text and color 0.
					switch (fa.missionType)
					{
					// Monster attacks always show the timer; they count as the player's own only
					// when launched from the current city.
					case 6: // MissionType.ATTACKMONSTER:
                        if (fa.homeCityId == GameState.currentCity.id)
                        {
                            cardText = String.Format(TextConstants.FILED_PROGRESS(), fa.destCityName + "(" + positionX + "," + positionY + ")");
                        }
                        else
                        {
                            isYours = false;
                            cardText = String.Format(TextConstants.ENEMY_ATTACKS(), fa.destCityName + "(" + positionX + "," + positionY + ")");
                        }
                        Log.e(cardText);
                        need_hsh = true;
                        progressSide = 2;
						break;

					// For an incoming hostile army the details depend on the house of shadow
					// level. Above 4 the origin is named, above 6 the timer is shown, and above 8
					// the mission-specific text is used. At level 7, for example, the origin and
					// timer are shown with the generic danger text.
					case 1://MissionType.CARNAGE:
						if (fa.homeCityId == GameState.currentCity.id)
						{
							cardText = String.Format(TextConstants.PROGRESS_TEXT_CARNAGE_TO(), fa.destCityName + "(" + positionX + "," + positionY + ")");
							need_hsh = true;
							progressSide = 2;

						}
						else
						{
							isYours = false;
							if (houseOfShadowLevel > 4)
							{
								enemy_name = fa.lastCityName + "(" + positionLastX1 + "," + positionLastY1 + ")";
							}
							if (houseOfShadowLevel > 6)
							{
								need_hsh = true;
							}
							if (houseOfShadowLevel > 8)
							{
								cardText = String.Format(TextConstants.PROGRESS_TEXT_CARNAGE_FROM(), enemy_name);
							}
							else
							{
								cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_DANGEROUS(), enemy_name);
							}
							progressSide = 1;
						}
						break;

					// Outgoing reinforcements are blue. Incoming ones are green, named by origin,
					// and not the player's own.
					case 3://MissionType.REINFORCEMENT:
						need_hsh = true;
						if (fa.homeCityId == GameState.currentCity.id)
						{
							cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_REINFORCEMENT(), fa.destCityName + "(" + positionX + "," + positionY + ")");
							isYours = true;
							progressSide = 2;
						}
						else
						{
							cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_DEFENCE(), fa.lastCityName + "(" + positionLastX1 + "," + positionLastY1 + ")");
							isYours = false;
							progressSide = 3;
						}
						break;

					// Plunder follows the same house of shadow thresholds as the carnage case,
					// with its own text at level 9 and up.
					case 2://MissionType.RESOURCES:
						if (fa.homeCityId == GameState.currentCity.id)
						{
							cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_PLUNDER(), fa.destCityName + "(" + positionX + "," + positionY + ")");
							need_hsh = true;
							progressSide = 2;

						}
						else
						{
							isYours = false;
							if (houseOfShadowLevel > 4)
							{
								enemy_name = fa.lastCityName + "(" + positionLastX1 + "," + positionLastY1 + ")";
							}
							if (houseOfShadowLevel > 6)
							{
								need_hsh = true;
							}
							if (houseOfShadowLevel > 8)
							{
								cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_DANGEROUS_PLUNDER(), enemy_name);
							}
							else
							{
								cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_DANGEROUS(), enemy_name);
							}
							progressSide = 1;
						}
						break;

					// Scouts and returning troops are always treated as the player's own, with a
					// blue timer.
					case 5://MissionType.SCOUT:
						need_hsh = true;
						cardText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_SCOUT(), fa.destCityName + "(" + positionX + "," + positionY + ")");
						progressSide = 2;
						break;

					case 4://MissionType.RETURNING_TROOPS:
						need_hsh = true;
						cardText = String.Format(TextConstants.COMEBACK_TO(), fa.destCityName + "(" + positionX + "," + positionY + ")");
						progressSide = 2;
						break;
					}

					GameObject block;
					// && binds tighter than ||. A foreign army gets a plain card with no buttons
					// when the user has no clan or the mission is 3 or 6; all other cases get a
					// button card.
					if (!isYours && GameState.currentUser.clanId == 0 || !isYours && fa.missionType == 3 || !isYours &&fa.missionType == 6)
					{
						block = createCard(progressSide, cardText, fullTime, passedTime, "ArmyProgress" + fa.id, need_hsh, new IOpenArmyMovementWindowClick(null, 1, 10));
						block = slider.addBlock(block, "ArmyProgress" + fa.id);
					}
					else
					{
						GameObject card = createButtonCard(progressSide, cardText, fullTime, passedTime, "ArmyProgress" + fa.id, need_hsh, new IOpenArmyMovementWindowClick(null, 1, 10));
						block = slider.addBlock(card, "ArmyProgress" + fa.id);
					}

					AssistantBigControl ac = (AssistantBigControl)ControlCollection.getInstance().getNamedControl("AssistantBigWindow");

					GameObject accelerateBtn = ControlCollection.getControlChildByName(block, "Accelerate");
					UILabel accelerateBtnText = ControlCollection.getControlChildByName(accelerateBtn, "Label").GetComponent<UILabel>();
					GameObject needHelpBtn = ControlCollection.getControlChildByName(block, "NeedHelp");
					UILabel needHelpBtnText = ControlCollection.getControlChildByName(needHelpBtn, "Label").GetComponent<UILabel>();
					GameObject helpGo = ControlCollection.getControlChildByName(block, "HelpGo");

					int fastPrice = GameState.purchaseType[25].cost;
					needHelpBtnText.text = TextConstants.REQUESTS_REINFORCEMENTS_UPPER();

					// Own movements get the accelerate button, with type 4 and the army id.
					if (isYours)
					{
						ControlCollection.setOnClick(accelerateBtn, new IOpenAccelerateWindowClick(null, 4, fa.id));
						NGUITools.SetActive(accelerateBtn, true);
						NGUITools.SetActive(needHelpBtn, false);
						NGUITools.SetActive(helpGo, false);
					}
					else if (fa.missionType != 3 && fa.missionType != 6)
					{
						// A hostile army, other than types 3 and 6, gets no accelerate button.
						// Clan members see either the help-requested marker or a button that asks
						// the clan for help.
						NGUITools.SetActive(accelerateBtn, false);
						if (GameState.currentUser.clanId != 0)
						{
							// When help was already requested, the marker is shown instead of the
							// button, so the request cannot be sent twice from here.
							if (fa.needHelp)
							{
								NGUITools.SetActive(helpGo, true);
								NGUITools.SetActive(needHelpBtn, false);
							}
							else
							{
								NGUITools.SetActive(needHelpBtn, true);
								NGUITools.SetActive(helpGo, false);
								ControlCollection.setOnClick(needHelpBtn, new INeedClanArmyHelpClick(fa, GameState.currentUser.clanId, needHelpBtn, helpGo));
							}
						}
					}
				}

				// Carriage times are already in seconds, so nothing is divided by 1000.
				foreach (Carriage ca in GameState.carriageMovement)
				{
					int fullTime = (int)(ca.moveFinish - ca.moveStart);
					int passedTime = (int)(ServerTimer.CurrentServerTimeInSecond - ca.moveStart);
					string cardText = string.Empty;
					int progressSide = 0;

					// Carriages arriving at the current city are green. They read as a return when
					// home and destination match; otherwise they read as resources from the last
					// city.
					if (ca.destCityId == GameState.currentCity.id)
					{
						if (ca.homeCityId == ca.destCityId)
						{
							cardText = String.Format(TextConstants.COMEBACK_CARRIAGE_IN(), ca.destCityName);
						}
						else
						{
							cardText = TextConstants.SENDING_RESOURCES() + " " + TextConstants.FROM() + " " + ca.lastCityName;
						}
						progressSide = 3;
					}
					else if (ca.homeCityId == GameState.currentCity.id)
					{
						// Carriages leaving the current city are blue. A carriage matching neither
						// branch gets an empty text and color 0.
						cardText = TextConstants.SENDING_RESOURCES() + " " + TextConstants.IN() + " " + ca.destCityName;
						progressSide = 2;
					}

					// Cards are keyed by destination city, so two carriages to the same city share
					// a name.
					GameObject card = createCard(progressSide, cardText, fullTime, passedTime, "SendRes" + ca.destCityId, new IOpenArmyMovementWindowClick(null, 1, 10));
					GameObject block = slider.addBlock(card, "SendRes" + ca.destCityId);
				}

				// Each stationed reinforcement gets an untimed card with a withdraw button. No
				// progress color is set for these cards.
				foreach (Army inStation in GameState.reinforce)
				{
					string cardText = string.Empty;
					int progressSide = 0;
					IClick click = null;
					// Our troops stationed elsewhere open reinforce tab 2; foreign troops
					// stationed here open tab 1. Coordinates are shown as x:y.
					if (inStation.homeCityId == GameState.currentCity.id)
					{
						cardText = TextConstants.REINFORCEMENT() + " " + TextConstants.IN() + " " + inStation.stationedCityName +
							" (" + (inStation.stationedCityCoord % 10000).ToString() + ":" + (inStation.stationedCityCoord / 10000).ToString() + ")";
						click = new IOpenReinforceClick(null, 2, 11);
					}
					else if (inStation.stationedCityId == GameState.currentCity.id)
					{
						cardText = TextConstants.REINFORCEMENT() + " " + TextConstants.FROM() + " " + inStation.homeCityName + 
							" (" + (inStation.homeCityCoord % 10000).ToString() + ":" + (inStation.homeCityCoord / 10000).ToString() + ")";
						click = new IOpenReinforceClick(null, 1, 11);
					}

					// The return click takes a list, so the single army id is wrapped in a
					// one-element list.
					List<int> sID = new List<int> ();
					sID.Add (inStation.id);
					List<Army> a = new List<Army>();
					a.Add(inStation);

					// The card name contains "Reinforce" and progress fill is off, so
					// createButtonCard shows the "army in city" text in place of a timer.
					GameObject card = createButtonCard(progressSide, cardText, 0, 0, "Reinforce" + inStation.homeCityId,false, click);
					GameObject block = slider.addBlock(card, "Reinforce" + inStation.homeCityId);

					GameObject accelerateBtn = ControlCollection.getControlChildByName(block, "Accelerate");
					GameObject needHelpBtn = ControlCollection.getControlChildByName(block, "NeedHelp");
					UILabel needHelpBtnText = ControlCollection.getControlChildByName(needHelpBtn, "Label").GetComponent<UILabel>();
					GameObject helpGo = ControlCollection.getControlChildByName(block, "HelpGo");

					// The shared NeedHelp button is relabelled as withdraw and shown, and the
					// accelerate button is hidden.
					needHelpBtnText.text = TextConstants.WITHDRAW_UPPER();

					NGUITools.SetActive(accelerateBtn, false);
					NGUITools.SetActive(needHelpBtn, true);
					NGUITools.SetActive(helpGo, false);
					ControlCollection.setOnClick(needHelpBtn, new IArmyReturnClick(sID, needHelpBtn));
				}
			}
			else
			{
				// Empty state: only the "army not moving" message is shown, with no links.
				NGUITools.SetActive(noneActionLabel.gameObject, true);
				NGUITools.SetActive(link1.gameObject, false);
				NGUITools.SetActive(link2.gameObject, false);
				noneActionLabel.text = TextConstants.ARMY_NOT_MOVE();
			}
		}

		/// <summary>
		/// Default overload that fills the timer and progress bar.
		/// </summary>
		GameObject createButtonCard(int progressColor, string text, int fullTime, int passedTime, string cardName, IClick iClick)
		{
			return createButtonCard(progressColor, text, fullTime, passedTime, cardName, true, iClick);
		}

		/// <summary>
		/// Builds a card in the short-bar layout: the "Progress" element is shown, "ProgressLong"
		/// is hidden, and the accelerate button is left for the caller to set up.
		/// </summary>
		GameObject createButtonCard(int progressColor, string text, int fullTime, int passedTime, string cardName, bool progressFill, IClick iClick)
		{
			GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
			UILabel cardLabel_type = ControlCollection.getControlChildByName(card, "LabelType").GetComponent<UILabel>();
			GameObject progress = ControlCollection.getControlChildByName(card, "Progress");
			GameObject progressLine = ControlCollection.getControlChildByName(card, "ProgressLong");
			UICountDown cardCountDownTimer = ControlCollection.getControlChildByName(progress, "Time").GetComponent<UICountDown>();
			UIProgress cardProgress = ControlCollection.getControlChildByName(progress, "Bar").GetComponent<UIProgress>();

			GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");

			NGUITools.SetActive(progress, true);

			// Clicking the progress element runs the given click wrapped in an ICloseClick built
			// with this control.
			ControlCollection.setOnClick(progress, new ICloseClick(this, iClick, false));
			NGUITools.SetActive(progressLine, false);

			// Color 0 or any other unlisted value keeps the prefab's own bar sprite.
			switch (progressColor)
			{
				case 1:
					ControlCollection.setControlImage(cardProgress.gameObject, "Progress_color_red");
					break;
				case 2:
					ControlCollection.setControlImage(cardProgress.gameObject, "Progress_color");
					break;
				case 3:
					ControlCollection.setControlImage(cardProgress.gameObject, "Progress_color_green");
					break;
			}

			card.name = cardName;
			cardLabel_type.text = text;

			// The countdown starts at the remaining time, for example 60 - 30 = 30 s. The bar gets
			// the full and passed times, so it can start partly filled.
			if (progressFill)
			{
				cardCountDownTimer.time = fullTime - passedTime;
				cardCountDownTimer.start();
				cardProgress.full = fullTime;
				cardProgress.passed = passedTime;
				cardProgress.start();
			}
			else
			{
				// Without progress, reinforcement cards get the "army in city" text and every
				// other card gets "???".
				if (cardName.Contains("Reinforce"))
				{
					cardCountDownTimer.GetComponent<UILabel>().text = TextConstants.ARMY_IN_CITY();
				}
				else
				{
					cardCountDownTimer.GetComponent<UILabel>().text = "???";
				}
			}
			return card;
		}

		/// <summary>
		/// Default overload that fills the long timer and bar.
		/// </summary>
		GameObject createCard(int progressColor, string text, int fullTime, int passedTime, string cardName, IClick iClick)
		{
			return createCard(progressColor, text, fullTime, passedTime, cardName, true, iClick);
		}

		/// <summary>
		/// Builds the long-bar layout: "ProgressLong" is shown, the short "Progress" element is
		/// hidden, and the timer and bar are read from the long element.
		/// </summary>
		GameObject createCard(int progressColor, string text, int fullTime, int passedTime, string cardName, bool progrssFill, IClick iClick)
		{
			GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
			UILabel cardLabel_type = ControlCollection.getControlChildByName(card, "LabelType").GetComponent<UILabel>();
			GameObject progress = ControlCollection.getControlChildByName(card, "Progress");
			GameObject progressLine = ControlCollection.getControlChildByName(card, "ProgressLong");
			UICountDown cardCountDownTimer = ControlCollection.getControlChildByName(progressLine, "Time").GetComponent<UICountDown>();
			GameObject cardProgressLine = ControlCollection.getControlChildByName(progressLine, "Bar");
			UIProgress cardProgress = cardProgressLine.GetComponent<UIProgress>();

			GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");

			NGUITools.SetActive(progressLine, true);
			ControlCollection.setOnClick(progressLine, new ICloseClick(this, iClick, false));
			NGUITools.SetActive(progress, false);

			// Long-bar cards never offer acceleration, so callers that look up the button still
			// get the hidden object.
			NGUITools.SetActive(accelerateBtn, false);

			// Same color codes as createButtonCard, mapped to the long blue, red and green
			// sprites.
			switch (progressColor)
			{
				case 1:
					ControlCollection.setControlImage(cardProgressLine, "Progress_long_color_red");
					break;
				case 2:
					ControlCollection.setControlImage(cardProgressLine, "Progress_long_color_blue");
					break;
				case 3:
					ControlCollection.setControlImage(cardProgressLine, "Progress_long_color_green");
					break;
			}

			card.name = cardName;
			cardLabel_type.text = text;
			// Without progress the timer shows "???"; unlike createButtonCard, there is no
			// reinforcement text here.
			if (progrssFill)
			{
				cardCountDownTimer.time = fullTime - passedTime;
				cardCountDownTimer.start();
				cardProgress.full = fullTime;
				cardProgress.passed = passedTime;
				cardProgress.start();
			}
			else
			{
				cardCountDownTimer.GetComponent<UILabel>().text = "???";
			}
			return card;
		}

		/// <summary>
		/// Blank card appended after every list: the label, progress and accelerate button are
		/// hidden, and the end line sprite is disabled.
		/// </summary>
		GameObject createEmptyCard()
		{
			GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
			GameObject cardLabel_type = ControlCollection.getControlChildByName(card, "LabelType");
			GameObject progress = ControlCollection.getControlChildByName(card, "Progress");
			GameObject accelerateBtn = ControlCollection.getControlChildByName(card, "Accelerate");

			UISprite cardEndLine = ControlCollection.getControlChildByName(card, "EndLine").GetComponent<UISprite>();
			cardEndLine.enabled = false;


			NGUITools.SetActive(cardLabel_type, false);
			NGUITools.SetActive(progress, false);
			NGUITools.SetActive(accelerateBtn, false);

			return card;
		}
	}
}
