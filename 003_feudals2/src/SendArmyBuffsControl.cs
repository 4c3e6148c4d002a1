/*
 * Shows a send-army buff picker. It hides the unit and attack sections, sets the header title and
 * tabs from GameState.attackType, wires the category tumblers, and requests the user's premium
 * items and bonuses. update rebuilds the scroll list from GameState.dicPremiumItems, keeping items
 * that can be bought, are marked for sending an army and are flagged for the chosen category. Each
 * kept item is paired with the made and expire times of a matching user bonus. createCard clones
 * the PremiumCard template and shows it as buy, use or a running countdown, while currentOffset
 * keeps the scroll position across rebuilds.
 */
using System;
using UnityEngine;

namespace feudals2 {
	public class SendArmyBuffsControl : AnimatedControlWithHeader {
		public const int CATEGORY_ACCELERATION = 1;
		public const int CATEGORY_BEST = 2;
		public const int CATEGORY_BONUSES = 3;
		public const int CATEGORY_MERCENARIES = 4;
		public const int CATEGORY_RESOURCES = 5;

		/// <summary>
		/// Holds one of the CATEGORY_ constants set by show; while it stays -1, update clicks no
		/// tumbler and filters out no item by category.
		/// </summary>
		public int category = -1;
		
		/// <summary>
		/// Scroll view's local y captured before a rebuild, so the same position can be restored as
		/// a drag fraction.
		/// </summary>
		private float currentOffset;

		private GameObject closeButton;
		private GameObject nextButton;
		private GameObject acceleration;
		private GameObject best;
		private GameObject bonuses;
		private GameObject mercenaries;
		private GameObject resources;
		
		private UIScrollView scrollView;
		private UIApexSlider slider;

		/// <summary>
		/// Template object that createCard instantiates once per listed item.
		/// </summary>
		private GameObject buffCard;

		private GameObject tab1;
		private GameObject tab2;
		private UILabel title;
		private UILabel tab1Text;

		/// <summary>
		/// Looks up the window, its header and every child once, so show and update only rebind
		/// handlers and text.
		/// </summary>
		public SendArmyBuffsControl () {
			cntrl = ControlCollection.getInstance().getNamedGO("SendArmyChooseBuffs");
			header = ControlCollection.getInstance().getNamedGO("SendArmyChooseBuffsHeader");
			
			closeButton = ControlCollection.getControlChildByName(header, "Close");
			nextButton = ControlCollection.getControlChildByName(header, "NextButton");
			buffCard = ControlCollection.getInstance().getNamedGO("PremiumCard");
			
			acceleration = this.getChildByName("Acceleration");
			best = this.getChildByName("Best");
			bonuses = this.getChildByName("Bonuses");
			mercenaries = this.getChildByName("Mercenaries");
			resources = this.getChildByName("Resources");
			
			title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			tab1Text = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
			tab1 = ControlCollection.getControlChildByName(header, "Tab1");
			tab2 = ControlCollection.getControlChildByName(header, "Tab2");
			
			GameObject sliderNode = this.getChildByName("Scroll View");
			scrollView = sliderNode.GetComponent<UIScrollView>();
			slider = sliderNode.GetComponent<UIApexSlider>();

			// Resizes the scroll panel for the screen's aspect ratio through CommonHelper with
			// argument 2.
			UIPanel panel = sliderNode.GetComponent<UIPanel>();
			CommonHelper.aspectRatioResizePanel(panel, 2);
		}

		/// <summary>
		/// Hides the sibling send-army sections first, so only this control is visible when its own
		/// show runs.
		/// </summary>
		public void show (IClick myClick, IClick parentClick, int category, int showType) {
			AnimatedControlWithHeader control = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("SendArmyChooseUnits");
			control.hide(3);

			AnimatedControlWithHeader section2 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("SendArmyAttack");
			section2.hide(3);
			
			this.show(myClick, parentClick, showType);

			// Picks handlers and text per attack type; tab2 always gets sendArmyTab2Click, while
			// tab1 is clickable only for types 1 and 2 outside a campaign, and any type not listed
			// leaves earlier settings untouched.
			switch (GameState.attackType) {
				case 5: {
					ControlCollection.setOnClick(tab1, null);
					ControlCollection.setOnClick(tab2, GameState.sendArmyTab2Click);
					
					this.title.text = TextConstants.SCOUT();
					this.tab1Text.text = string.Empty;

					break;
				}
				case 3: {
					ControlCollection.setOnClick(tab1, null);
					ControlCollection.setOnClick(tab2, GameState.sendArmyTab2Click);
					
					this.title.text = TextConstants.REINFORCEMENT();
					this.tab1Text.text = string.Empty;
					
					break;	
				}
				case 1: {
					if (!GameState.isForCampaign) {
						ControlCollection.setOnClick(tab1, GameState.sendArmyTab1Click);
						this.tab1Text.text = string.Empty;
					} else {
						ControlCollection.setOnClick(tab1, null);
						this.tab1Text.text = TextConstants.ATTACK_TYPE();
					}

					ControlCollection.setOnClick(tab2, GameState.sendArmyTab2Click);
					
					// Capturing the clan hall uses the citadel title instead of the plain attack
					// title.
					if (GameState.attackOnClanHall) {
						this.title.text = TextConstants.CITADEL_CAPTURE();
					} else {
						this.title.text = TextConstants.ATTACK();
					}
					
					break;	
				}
				case 2: {
					if (!GameState.isForCampaign) {
						ControlCollection.setOnClick(tab1, GameState.sendArmyTab1Click);
						this.tab1Text.text = TextConstants.ATTACK_TYPE();
					} else {
						ControlCollection.setOnClick(tab1, null);
						this.tab1Text.text = string.Empty;
					}

					ControlCollection.setOnClick(tab2, GameState.sendArmyTab2Click);
					this.title.text = TextConstants.MISSION_TYPE_PLUNDER();

					break;	
				}
				case 6: {
					ControlCollection.setOnClick(tab1, null);
					ControlCollection.setOnClick(tab2, GameState.sendArmyTab2Click);

					this.title.text = TextConstants.FIELD_CAPTURE();
					this.tab1Text.text = string.Empty;
					
					break;	
				}
			}

			// Category is stored before the premium-item request, so a later update lists that
			// category's items.
			this.category = category;
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
			
			GameObject crystal = ControlCollection.getControlChildByName(header, "Crystal");
			ControlCollection.setOnClick(crystal, new IOpenBankClick(myClick));
			ControlCollection.setOnClick(closeButton, new ICloseClick(this, true));
			// Next closes nothing itself and chains into the final send-army step with the same
			// myClick.
			ControlCollection.setOnClick(nextButton, new ICloseClick(null, new IOpenSendArmyFinalClick(myClick), false));

			// Each tumbler reopens this control through parentClick with its own category and the
			// same show type 12.
			ControlCollection.setOnClick(acceleration, new IOpenSendArmyBuffsClick(parentClick, CATEGORY_ACCELERATION, 12));
			ControlCollection.setOnClick(best, new IOpenSendArmyBuffsClick(parentClick, CATEGORY_BEST, 12));
			ControlCollection.setOnClick(bonuses, new IOpenSendArmyBuffsClick(parentClick, CATEGORY_BONUSES, 12));
			ControlCollection.setOnClick(mercenaries, new IOpenSendArmyBuffsClick(parentClick, CATEGORY_MERCENARIES, 12));
			ControlCollection.setOnClick(resources, new IOpenSendArmyBuffsClick(parentClick, CATEGORY_RESOURCES, 12));

			PostHelper.getUserBonuses();
		}

		public override void hide () {
			base.hide();
		}

		/// <summary>
		/// Rebuilds without first-show scrolling, so the previous scroll position is restored.
		/// </summary>
		public override void update () {
			this.update(false);
		}

		/// <summary>
		/// Clears and re-inits the slider, highlights the active category tumbler, adds one card
		/// per qualifying item and then sets the scroll position.
		/// </summary>
		public void update (bool firstShow) {
			// The slider is emptied and rebuilt on every call, so cards from an earlier category
			// never stay behind.
			slider.indent = 20f;
			slider.clear();
			slider.init();
			scrollView.ResetPosition();

			switch (category) {
				case CATEGORY_ACCELERATION: {
					acceleration.GetComponent<UITumbler>().OnClick();
					break;
				}
				case CATEGORY_BEST: {
					best.GetComponent<UITumbler>().OnClick();
					break;
				}
				case CATEGORY_BONUSES: {
					bonuses.GetComponent<UITumbler>().OnClick();
					break;
				}
				case CATEGORY_MERCENARIES: {
					mercenaries.GetComponent<UITumbler>().OnClick();
					break;
				}
				case CATEGORY_RESOURCES: {
					resources.GetComponent<UITumbler>().OnClick();
					break;
				}
			}
			
			foreach (PremiumItem item in GameState.dicPremiumItems.Values) {
				// Items that cannot be bought or are not marked for sending an army are never
				// listed, whatever the category.
				if (item.canBuy == 0 || item.send_army_bonuses == 0) {
					continue;
				}

				// For categories 1 to 5 the item's matching premium flag must be nonzero; any
				// other category value skips this filter.
				if ((category == CATEGORY_ACCELERATION && item.premium_accelerations == 0) || 
				    (category == CATEGORY_BEST && item.premium_best == 0) || 
				    (category == CATEGORY_BONUSES && item.premium_bonuses == 0) || 
				    (category == CATEGORY_MERCENARIES && item.premium_mercenaries == 0) || 
				    (category == CATEGORY_RESOURCES && item.premium_resources == 0)) {
					continue;
				}

				// The subscription award supplies the bonus ids used to find a running bonus for
				// this item.
				Subscription sub = (Subscription) item.getAwardByType("subscription");
				
				long made = 0;
				long expire = 0;
				
				// The break leaves only the inner loop, so a later bonus in sub.bonuses that also
				// matches overwrites made and expire; with no match both stay 0 and the card shows
				// as buy or use.
				foreach (Bonus bonus in sub.bonuses) {
					foreach (UserBonus ub in GameState.currentUser.bonuses.Values) {
						if (ub.bonusId == bonus.id) {
							made = ub.made;
							expire = ub.expire;
							
							break;
						}
					}
				}
				
				GameObject card = createCard(item, made, expire);
				// The item id is the block key inside the slider.
				slider.addBlock(card, item.id.ToString());
			}
			
			// On first show the list is dragged to fraction 1 and that position becomes the stored
			// offset.
			if (firstShow) {
				scrollView.ResetPosition();
				scrollView.SetDragAmount(1f, 1f, false);
				currentOffset = this.scrollView.transform.localPosition.y;
			} else {
				currentOffset = this.scrollView.transform.localPosition.y;
				
				scrollView.ResetPosition();
				scrollView.SetDragAmount(0f, 0f, false);
				float up = this.scrollView.transform.localPosition.y;
				
				scrollView.SetDragAmount(1f, 1f, false);
				float down = this.scrollView.transform.localPosition.y;
				
				float dist = down - up;
				float value = dist != 0f ? (currentOffset - up) / dist : 0f;
				
				scrollView.SetDragAmount(value, value, false);
			}
		}

		/// <summary>
		/// Builds a card in its default buy state, then switches it to use when the user owns the
		/// item, or to a countdown when both times are nonzero.
		/// </summary>
		private GameObject createCard (PremiumItem item, long startTime, long finishTime) {
			GameObject card = (GameObject) GameObject.Instantiate(buffCard);
			TweenColor tween = card.GetComponent<TweenColor>();

			UILabel description = ControlCollection.getControlChildByName(card, "Description").GetComponent<UILabel>();
			UILabel cost = ControlCollection.getControlChildByName(card, "Cost").GetComponent<UILabel>();
			UILabel labelButton = ControlCollection.getControlChildByName(card, "LabelButton").GetComponent<UILabel>(); 
			UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
			
			GameObject have = ControlCollection.getControlChildByName(card, "Have");
			GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
			GameObject buyButton = ControlCollection.getControlChildByName(card, "BuyButton");
			GameObject useButton = ControlCollection.getControlChildByName(card, "UseButton");
			
			UILabel count = ControlCollection.getControlChildByName(card, "Count").GetComponent<UILabel>();

			tween.enabled = false;
			name.text = item.name;
			description.text = item.description;
			cost.text = item.cost.ToString();
			
			ControlCollection.setOnClick(useButton, new IUsePremiumItem(item.id, GameState.currentUser.mainCityId));
			
			// Without enough money, the buy button opens a small assistant that offers the bank
			// instead of buying.
			if (GameState.currentUser.moneyEnough(item.cost)) {
				ControlCollection.setOnClick(buyButton, new IBuyPremiumItem(item.id, GameState.currentUser.mainCityId, buyButton));
			} else {
				AssistantSmallControl assistantSmall = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				ControlCollection.setOnClick(buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(assistantSmall, false)));
			}
			
			// Resets every state element to its default, because the template clone may keep
			// whatever the template had active.
			NGUITools.SetActive(have, false);
			NGUITools.SetActive(buyButton, true);
			NGUITools.SetActive(useButton, false);
			
			NGUITools.SetActive(count.gameObject, false);
			count.GetComponent<UIWidget>().color = CommonHelper.convertColor(32f, 21f, 3f);
			
			NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Romb1"), true);
			NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Romb2"), true);
			NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Almaz1"), false);
			NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Almaz2"), false);
			
			// Owned count and the use button apply only when no bonus is running; the first owned
			// entry equal to the item wins.
			if (startTime == 0 && finishTime == 0) {
				foreach (UserPremiumItem userPremiumItem in GameState.currentUser.premiumItems) {
					if (userPremiumItem.item.Equals(item)) {
						int itemCount = 0;
						
						NGUITools.SetActive(count.gameObject, true);
						itemCount = userPremiumItem.count;
						
						NGUITools.SetActive(buyButton, false);
						NGUITools.SetActive(useButton, true);
						
						count.text = string.Format(TextConstants.PREMIUM_ITEMS_COUNT(), itemCount);
						break;
					}
				}
			}
			
			labelButton.text = TextConstants.BUY_UPPER();
			
			ControlCollection.setControlImage(icon, item.icon);
			
			// A running bonus shows the progress bar, the tween, the prolong label and the Almaz
			// marks in place of the Romb marks.
			if (startTime != 0 && finishTime != 0) {
				NGUITools.SetActive(count.gameObject, true);

				GameObject progressControl = ControlCollection.getControlChildByName(card, "ProgressFrame");
				UIProgress progress = ControlCollection.getControlChildByName(card, "Progress").GetComponent<UIProgress>();
				UICountDown count2 = ControlCollection.getControlChildByName(card, "ProgressLabel").GetComponent<UICountDown>();
				
				NGUITools.SetActive(progressControl, true);
				tween.enabled = true;
				
				labelButton.text = TextConstants.PROLONG_UPPER();
				
				// Current time is divided by 1000 onto the scale of startTime; with start 1000,
				// finish 4600 and a current time of 2,000,000, full is 3600, passed is 1000 and
				// the countdown is 2600.
				progress.full = (int) (finishTime - startTime);
				progress.passed = (int) ((ServerTimer.CurrentLocalTime / 1000) - startTime);
				count2.time = (int) (finishTime - (ServerTimer.CurrentLocalTime / 1000));
				
				progress.start();
				count2.start();
				
				count.text = TextConstants.IN_PROGRESS();
				count.GetComponent<UIWidget>().color = CommonHelper.convertColor(39f, 71f, 17f);
				
				NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Romb1"), false);
				NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Romb2"), false);
				NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Almaz1"), true);
				NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Almaz2"), true);
			}
			
			// The clone is activated only after all states are set, and the caller adds it to the
			// slider.
			NGUITools.SetActive(card, true);
			return card;
		}
	}
}
