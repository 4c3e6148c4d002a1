/*
 * Lists reinforcement armies for the current city, one card per other player, in two modes. Mode 2
 * shows armies this city has sent elsewhere; any other mode shows armies stationed here, and mode
 * 1 fills the card text for them. show wires the header, raises a wait spinner and starts a
 * coroutine that waits out the window animation before update runs. update groups
 * GameState.reinforce by player, builds one card per group from a template, adds each card to the
 * slider and then hides the spinner. Each card sums the defence and upkeep of its armies and
 * passes the mode and its list to IOpenReinforceDetailControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SynelixFeudals;

namespace feudals2 {
	public class ReinforceControl : AnimatedControlWithHeader {
		
		private GameObject scrollViewObj;
		private UIScrollView scrollView;
		private UIApexSlider apexSlider;
		private GameObject baseCard;
		
		private UILabel noReDesc;
		/// <summary>
		/// Set through setViewMode before show. 2 lists sent armies; other values list armies
		/// stationed here.
		/// </summary>
		private int viewMode;
		
		public ReinforceControl() {
			cntrl = ControlCollection.getInstance().getNamedGO("Reinforces");
			header = ControlCollection.getInstance().getNamedGO("Header2");
			
			scrollViewObj = ControlCollection.getControlChildByName(cntrl, "ScrollView");
			scrollView = scrollViewObj.GetComponent<UIScrollView>();
			apexSlider = scrollViewObj.GetComponent<UIApexSlider>();
			noReDesc = getChildByName("NoReDesc").GetComponent<UILabel>();
			baseCard =  getChildByName("Card");
			// Resizes the scroll panel to the screen's aspect ratio once, at construction.
			CommonHelper.aspectRatioResizePanel(scrollViewObj.GetComponent<UIPanel>(), 2);
		}
		
		private void setHeader() {
			ControlHelper.selectBackCloseButton(header, this);
            // The first tab (sent) sends mode 2 and the second (taken) sends mode 1, both with
            // code 11; the highlighted tab follows viewMode the same way.
            string[] texts = new string[] { TextConstants.SENDED(), TextConstants.TAKEN() };
            IClick[] clicks = new IClick[] { new IOpenReinforceClick(parentClick, 2, 11), new IOpenReinforceClick(parentClick, 1, 11) };
            ControlHelper.setHeader(header, TextConstants.REINFORCEMENTS(), texts, clicks);

			if (viewMode == 2) {
				ControlHelper.selectHeader(header, 1);
			} else {
				ControlHelper.selectHeader(header, 2);
			}
		}
		
		/// <summary>
		/// Closes the army category and Loupe46713 screens, then shows this one. The list is not
		/// built here: the spinner stays up until update, called from updateDelay, finishes.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int showType) {
			AnimatedControlWithHeader aArmyCategory = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ArmyCategory");
			aArmyCategory.hide(1);
			ControlCollection.getInstance().getNamedControl("Loupe46713").hide();
			
			base.show(myClick, parentClick, showType);
			
			CommonHelper.showWaitSpinnerWindow();
			setHeader();
			API.mainThread.StartCoroutine(updateDelay());
		}
		
	    /// <summary>
	    /// Waits GameState.windowAnimDurationMillis through WaitForTime, then builds the list.
	    /// </summary>
	    public IEnumerator updateDelay() {
	        yield return new WaitForTime(GameState.windowAnimDurationMillis);
	        update();
	    }
		
		/// <summary>
		/// Rebuilds the slider from nothing on each call, clearing old blocks and scrolling back to
		/// the start before grouping.
		/// </summary>
		public override void update() {
			apexSlider.init();
			apexSlider.clear();
			scrollView.ResetPosition();
			Dictionary<int, List<Army>> resortedReinforce = new Dictionary<int, List<Army>>();
			
			if (viewMode == 2) {
				resortedReinforce = resortReinforceForSend();
			} else {
				resortedReinforce = resortReinforceForGet();
			}
			
			if (apexSlider != null) {
				// One card per player key; the dictionary decides the card order.
				foreach (var reinforce in resortedReinforce) {
					var card = createCard(reinforce.Value);
					if (card != null) {
						apexSlider.addBlock(card, "card");
					}
				}
			}	
			CommonHelper.hideWaitSpinnerWindow();
		}
		
		public void setViewMode(int viewMode) {
			this.viewMode = viewMode;
		}
		
		/// <summary>
		/// Copies the card template and fills it from one player's armies. Name, clan and avatar
		/// come from the first army only, while the totals add up every troop of every army.
		/// Example: a troop with defences 5, 3 and 2, upkeep 2 and count 10 adds 100 defence and 20
		/// upkeep.
		/// </summary>
		private GameObject createCard(List<Army> reinforce) {
			GameObject cardGo = UnityEngine.Object.Instantiate(baseCard) as GameObject;
			UILabel userName = ControlCollection.getControlChildByName(cardGo, "UserName").GetComponent<UILabel>();
			UILabel userClan = ControlCollection.getControlChildByName(cardGo, "UserClan").GetComponent<UILabel>();
			
			GameObject userAvatar = ControlCollection.getControlChildByName(cardGo, "UserAvatar");
			UILabel fromLabel = ControlCollection.getControlChildByName(cardGo, "From").GetComponent<UILabel>();
			UILabel allDefenceLabel = ControlCollection.getControlChildByName(cardGo, "Defence").GetComponent<UILabel>();
			UILabel allUpkeepLabel = ControlCollection.getControlChildByName(cardGo, "Upkeep").GetComponent<UILabel>();
			GameObject returnBtn = ControlCollection.getControlChildByName(cardGo, "Return");
			
			bool haveNames = false;
			int allDefence = 0;
			int allUpkeep = 0;
			
			List<int> ids = new List<int>();
			  
			foreach (var singleArmy in reinforce) {
				ids.Add(singleArmy.id);
				if (viewMode == 2) {
					if (!haveNames) {
						userName.text = singleArmy.stationedCityUserName;
						userClan.text = singleArmy.stationedUserClanName;
		                ControlCollection.setControlImage(userAvatar, GameState.avatarList[singleArmy.stationedCityUserAvatar]);
						fromLabel.text = TextConstants.AT_USER2();
		                haveNames = true;
					}
		            foreach (var troop in singleArmy.troops) {
		                allUpkeep += troop.troopInfo.upkeep * troop.count;
						allDefence += (troop.troopInfo.defenceInfantry + troop.troopInfo.defenceCavalry + troop.troopInfo.defenceMage) * troop.count;
					}
				} else if (viewMode == 1) {
					if (!haveNames) {
						userName.text = singleArmy.homeCityUserName;
						userClan.text = singleArmy.homeUserClanName;
		                ControlCollection.setControlImage(userAvatar, GameState.avatarList[singleArmy.avatar]);
						fromLabel.text = "From user";
		                haveNames = true;
					}
		            foreach (var troop in singleArmy.troops) {
		                allUpkeep += troop.troopInfo.upkeep * troop.count;
						allDefence += (troop.troopInfo.defenceInfantry + troop.troopInfo.defenceCavalry + troop.troopInfo.defenceMage) * troop.count;
					}
				}
			}
			
			// The card's Return button carries the ids of every army on the card.
			ControlCollection.setOnClick(returnBtn, new IArmyReturnClick(ids, returnBtn));
			
			allDefenceLabel.text = TextConstants.DEFENCE_COLON() + " " + allDefence;
			allUpkeepLabel.text = TextConstants.UPKEEP_COLON() + " " + allUpkeep;
			
			// Clicking the card passes the mode and the same army list on for the detail view.
			ControlCollection.setOnClick(cardGo, new IOpenReinforceDetailControl(viewMode, reinforce));
			
			return cardGo;
		}
		
		/// <summary>
		/// Armies stationed in the current city, keyed by their owner's user id.
		/// </summary>
		private Dictionary<int, List<Army>> resortReinforceForGet() {
			Dictionary<int, List<Army>> resortedReinforce = new Dictionary<int, List<Army>>();
			// The empty-message label depends only on whether GameState.reinforce has any entries,
			// not on how many pass the city filter. With entries but no match, the label stays
			// hidden and no cards appear.
			if (GameState.reinforce != null && GameState.reinforce.Count > 0) {
				NGUITools.SetActive(noReDesc.gameObject, false);
				foreach (var reinforce in GameState.reinforce) {
                    Log.e("REINFORCE ID" + reinforce.id);
					if (reinforce.stationedCityId == GameState.currentCity.id) {
						List<Army> reinforceValue;
						if (resortedReinforce.TryGetValue(reinforce.homeCityUserId, out reinforceValue)) {
							reinforceValue.Add(reinforce);
						} else {
							var armyList = new List<Army>();
							armyList.Add(reinforce);
							resortedReinforce.Add(reinforce.homeCityUserId, armyList);
						}
					}
				}
			} else {
				NGUITools.SetActive(noReDesc.gameObject, true);
				noReDesc.text = TextConstants.NO_SELF_REINFORCE();
			}

			return resortedReinforce;
		}

		/// <summary>
		/// Armies stationed anywhere other than the current city, keyed by the user id of the city
		/// that holds them.
		/// </summary>
		private Dictionary<int, List<Army>> resortReinforceForSend() {
			Dictionary<int, List<Army>> resortedReinforce = new Dictionary<int, List<Army>>();
			if (GameState.reinforce != null && GameState.reinforce.Count > 0) {
				NGUITools.SetActive(noReDesc.gameObject, false);
				foreach (var reinforce in GameState.reinforce) {
					if (reinforce.stationedCityId != GameState.currentCity.id) {
						List<Army> reinforceValue;
						if (resortedReinforce.TryGetValue(reinforce.stationedCityUserId, out reinforceValue)) {
							reinforceValue.Add(reinforce);
						} else {
							var armyList = new List<Army>();
							armyList.Add(reinforce);
							resortedReinforce.Add(reinforce.stationedCityUserId, armyList);
						}					
					}
				}
			} else {
				NGUITools.SetActive(noReDesc.gameObject, true);
				noReDesc.text = TextConstants.NO_REINFORCE();
			}

			return resortedReinforce;
		}
	}
}
