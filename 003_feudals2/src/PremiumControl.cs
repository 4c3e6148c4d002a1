/*
 * Builds the premium window, which lists premium items as cards in a scrolling slider, either as
 * the user's owned items (inventory mode) or as items that can be bought (shop mode), filtered by
 * a category. The constructor resolves the window's scene objects once. show stores the category
 * and mode, wires the Buy and Inventory header tabs, raises a wait spinner and calls update(true).
 * update rebuilds every card from the template, wires each card's Use and Buy buttons, restores or
 * resets the scroll position, and then hides the spinner. The category and isInventory fields are
 * the shared state that update reads on every refresh.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using feudals2;

namespace feudals2 {
	/// <summary>
	/// Window control whose header comes from the shared "Header2" object and whose body is the
	/// "Premium" object.
	/// </summary>
	public class PremiumControl : AnimatedControlWithHeader
	{
		/// <summary>
		/// Category ids passed to IOpenPremiumClick and matched in update. In inventory mode update
		/// has no case for CATEGORY_BEST, and in shop mode it has no case for CATEGORY_ALL, so
		/// those pairs produce an empty list.
		/// </summary>
		public const int CATEGORY_ACCELERATION		= 1;
		public const int CATEGORY_BEST				= 2;
		public const int CATEGORY_BONUSES			= 3;
		public const int CATEGORY_MERCENARIES		= 4;
		public const int CATEGORY_RESOURCES			= 5;
		public const int CATEGORY_ALL				= 6;
		
		/// <summary>
		/// Holds -1 until show runs. update matches no case for -1, so no cards are built.
		/// </summary>
		public int category = -1;
		
		/// <summary>
		/// Local y of the scroll view recorded by update, used to keep the user's place when the
		/// list is rebuilt.
		/// </summary>
		private float 				currentOffset;
		
		/// <summary>
		/// Template card that is cloned for every item. show deactivates the template, and each
		/// clone is activated by the method that creates it.
		/// </summary>
		private GameObject			premiumCard;
		private GameObject			category1;
		private GameObject			category2;
		/// <summary>
		/// The "All" tab, shown in place of the "Best" tab (category2) while in inventory mode.
		/// </summary>
		private GameObject			category2_1;
		private GameObject			category3;
		private GameObject			category4;
		private GameObject			category5;
		private UILabel				title;
		private UILabel				pageNum;
		
		private UIScrollView		scrollView;
		private UIApexSlider		slider;
		
		private List<GameObject>	cards = new List<GameObject>();
		
		public bool isInventory = false;
		
		/// <summary>
		/// Every lookup here is by name, so the named objects must already be registered in
		/// ControlCollection when the control is constructed.
		/// </summary>
		public PremiumControl():base()
		{
			cntrl			= ControlCollection.getInstance().getNamedGO("Premium");
			header			= ControlCollection.getInstance().getNamedGO("Header2");
			title			= ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			
			premiumCard		= ControlCollection.getInstance().getNamedGO("PremiumCard");
			category1		= ControlCollection.getControlChildByName(cntrl, "Acceleration");
			category2		= ControlCollection.getControlChildByName(cntrl, "Best");
			category2_1		= ControlCollection.getControlChildByName(cntrl, "All");
			category3		= ControlCollection.getControlChildByName(cntrl, "Bonuses");
			category4		= ControlCollection.getControlChildByName(cntrl, "Mercenaries");
			category5		= ControlCollection.getControlChildByName(cntrl, "Resources");
			GameObject sc	= ControlCollection.getControlChildByName(cntrl, "Scroll View");
			
			scrollView		= sc.GetComponent<UIScrollView>();
			slider			= sc.GetComponent<UIApexSlider>();
			
			CommonHelper.aspectRatioResizePanel(sc.GetComponent<UIPanel>(), 2);
		}
		
		/// <summary>
		/// Switches this window in by hiding every other control first. It then stores the mode
		/// before the base show and update run, because update reads these fields.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int category, bool isInventory, int showType)
		{
			ControlHelper.hideAllControlsExcept("Premium");
			this.category		= category;
			this.isInventory	= isInventory;
			base.show(myClick, parentClick, showType);
			
			// The spinner raised here is taken down at the end of update.
			CommonHelper.showWaitSpinnerWindow();
			NGUITools.SetActive(premiumCard, false);
			
			ControlHelper.selectBackCloseButton(header, this);
			
			string[] btnTitles								= {TextConstants.BUY(), TextConstants.INVENTORY()};
			int buyTabCat									= category;
			int inventoryTabCat								= category;
			// Remaps categories that only exist in one mode when a tab switches to the other mode.
			// For example, show(CATEGORY_ALL, isInventory true) makes the Buy tab open
			// CATEGORY_BEST, because the shop has no "All" list. show(CATEGORY_BEST, false) makes
			// the Inventory tab open CATEGORY_ALL.
			if (category == CATEGORY_ALL && isInventory) {
				buyTabCat 									= CATEGORY_BEST;
			}
			if (category == CATEGORY_BEST && !isInventory) {
				inventoryTabCat								= CATEGORY_ALL;
			}
			// Both tabs reopen this same window through IOpenPremiumClick, keeping the original
			// parentClick so the back chain is preserved.
			IClick[] btnActions								= {new IOpenPremiumClick(parentClick, buyTabCat, false, 11), new IOpenPremiumClick(parentClick, inventoryTabCat, true, 11)};
			ControlHelper.setHeader(header, TextConstants.PREMIUM(), btnTitles, btnActions);
			
			// Passing true makes update start the list at the top instead of restoring the
			// previous scroll position.
			update(true);
		}
		
		/// <summary>
		/// Builds an inventory card from the template for an owned item, filling the labels from
		/// upi.item. The owned-count label is always shown. The caller decides which of the Use and
		/// Buy buttons are visible.
		/// </summary>
		private GameObject createUserPremiumItemCard(UserPremiumItem upi)
		{
			GameObject go									= GameObject.Instantiate(premiumCard) as GameObject;
			UILabel description								= ControlCollection.getControlChildByName(go, "Description").GetComponent<UILabel>();
			UILabel cost									= ControlCollection.getControlChildByName(go, "Cost").GetComponent<UILabel>();
			UILabel buttonLabel								= ControlCollection.getControlChildByName(go, "LabelButton").GetComponent<UILabel>();
			UILabel name									= ControlCollection.getControlChildByName(go, "Name").GetComponent<UILabel>();
			UILabel count									= ControlCollection.getControlChildByName(go, "Count").GetComponent<UILabel>();
			
			description.text								= upi.item.description;
			cost.text										= upi.item.cost.ToString();
			buttonLabel.text								= TextConstants.BUY_UPPER();
			name.text										= upi.item.name;
			count.text										= string.Format(TextConstants.PREMIUM_ITEMS_COUNT(), upi.count);
			
			NGUITools.SetActive(count.gameObject, true);
			
			GameObject icon									= ControlCollection.getControlChildByName(go, "Icon");
			ControlCollection.setControlImage(icon, upi.item.icon);
			
			NGUITools.SetActive(go, true);
			
			return go;
		}
		
		/// <summary>
		/// Builds a shop card from the template. An item carrying a "subscription" award is checked
		/// against the user's active bonuses and gets a progress bar and countdown if one is
		/// running. Any other item shows how many copies the user already owns.
		/// </summary>
		private GameObject createPremiumItemCard(PremiumItem pi)
		{
			GameObject go		= GameObject.Instantiate(premiumCard) as GameObject;
			
			TweenColor tweenCol				= go.GetComponent<TweenColor>();
			UILabel description				= ControlCollection.getControlChildByName(go, "Description").GetComponent<UILabel>();
			UILabel cost					= ControlCollection.getControlChildByName(go, "Cost").GetComponent<UILabel>();
			UILabel buttonLabel				= ControlCollection.getControlChildByName(go, "LabelButton").GetComponent<UILabel>();
			UILabel name					= ControlCollection.getControlChildByName(go, "Name").GetComponent<UILabel>();
			UILabel count					= ControlCollection.getControlChildByName(go, "Count").GetComponent<UILabel>();
			
			// The colour tween stays off unless an active subscription is found further down.
			tweenCol.enabled								= false;
			description.text								= pi.description;
			cost.text										= pi.cost.ToString();
			name.text										= pi.name;
			buttonLabel.text								= TextConstants.BUY_UPPER();
			Subscription sub								= (Subscription)pi.getAwardByType("subscription");
			
			count.GetComponent<UIWidget>().color			= CommonHelper.convertColor(32, 21, 3);
			
			// Default decoration for a card. An active subscription swaps the Romb objects for the
			// Almaz objects.
			NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Romb1"), true);
			NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Romb2"), true);
			NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Almaz1"), false);
			NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Almaz2"), false);
			
			if (sub != null) {
				long made										= 0;
				long expire										= 0;
				// The break only leaves the inner loop, so the outer loop keeps going. When
				// several of the subscription's bonuses are active, made and expire come from the
				// last match, and the button reads "prolong".
				foreach (Bonus bonus in sub.bonuses) {
					foreach(UserBonus userBonus in GameState.currentUser.bonuses.Values) {
						if (userBonus.bonusId == bonus.id) {
							made								= userBonus.made;
							expire								= userBonus.expire;
							buttonLabel.text					= TextConstants.PROLONG_UPPER();
							break;
						}
					}
				}
				
				// For subscription items the count label is hidden unless an active period was
				// found.
				NGUITools.SetActive(count.gameObject, false);
				// A made and expire that are both non-zero mark an active subscription. They stay
				// 0 when no user bonus matched.
				if (made != 0 && expire != 0) {
					NGUITools.SetActive(count.gameObject, true);
					
					GameObject progressFrame						=  ControlCollection.getControlChildByName(go, "ProgressFrame");
					UIProgress progress								=  ControlCollection.getControlChildByName(go, "Progress").GetComponent<UIProgress>();
					UICountDown progressLabel						=  ControlCollection.getControlChildByName(go, "ProgressLabel").GetComponent<UICountDown>();
					
					NGUITools.SetActive(progressFrame, true);
					tweenCol.enabled							= true;
					
					// ServerTimer.CurrentLocalTime is divided by 1000 to compare with made and
					// expire. For example, made = 1000, expire = 4600 and CurrentLocalTime =
					// 2,000,000 give full = 3600, passed = 1000 and a countdown of 2600.
					progress.full								= (int)(expire - made);
					progress.passed								= (int)(ServerTimer.CurrentLocalTime/1000 - made);
					progressLabel.time							= (int)(expire - ServerTimer.CurrentLocalTime/1000);
					
					progress.start();
					progressLabel.start();
					
					count.text 									= TextConstants.IN_PROGRESS();
					count.GetComponent<UIWidget>().color		= CommonHelper.convertColor(39, 71, 17);
					
					NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Romb1"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Romb2"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Almaz1"), true);
					NGUITools.SetActive(ControlCollection.getControlChildByName(go, "Almaz2"), true);
				}
			} else {
				int count2									= 0;
				// Takes the count of the first owned entry whose item equals this shop item. The
				// count label stays in its template state when the user owns none.
				foreach (UserPremiumItem upi in GameState.currentUser.premiumItems) {
					if (upi.item.Equals(pi))
					{
						count2								= upi.count;
						break;
					}
				}
				if (count2 > 0) {
					NGUITools.SetActive(count.gameObject, true);
					count.text 								= string.Format(TextConstants.PREMIUM_ITEMS_COUNT(), count2);
				}
			}
			
			GameObject icon									= ControlCollection.getControlChildByName(go, "Icon");
			ControlCollection.setControlImage(icon, pi.icon);
			
			NGUITools.SetActive(go, true);
			
			return go;
		}
		
		/// <summary>
		/// Parameterless refresh that keeps the current scroll position, unlike the call made from
		/// show.
		/// </summary>
		public override void update()
		{
			update(false);
		}
		
		public void update(bool firstShow)
		{
			// Selects header tab 2 (Inventory) or tab 1 (Buy), and shows "All" or "Best" as the
			// second category tab to match the mode.
			if (isInventory) {
				ControlHelper.selectHeader(header, 2);
				
				NGUITools.SetActive(category2, false);
				NGUITools.SetActive(category2_1, true);
			} else {
				ControlHelper.selectHeader(header, 1);
				NGUITools.SetActive(category2, true);
				NGUITools.SetActive(category2_1, false);
			}
			
			//open functions on category labels
			ControlCollection.setOnClick(category1, new IOpenPremiumClick(parentClick, CATEGORY_ACCELERATION, isInventory, 12));
			// Each category tab reopens the window in the current mode. Its parentClick and
			// isInventory are captured now, so the handlers are rebuilt on every update.
			ControlCollection.setOnClick(category2, new IOpenPremiumClick(parentClick, CATEGORY_BEST, isInventory, 12));
			ControlCollection.setOnClick(category2_1, new IOpenPremiumClick(parentClick, CATEGORY_ALL, isInventory, 12));
			ControlCollection.setOnClick(category3, new IOpenPremiumClick(parentClick, CATEGORY_BONUSES, isInventory, 12));
			ControlCollection.setOnClick(category4, new IOpenPremiumClick(parentClick, CATEGORY_MERCENARIES, isInventory, 12));
			ControlCollection.setOnClick(category5, new IOpenPremiumClick(parentClick, CATEGORY_RESOURCES, isInventory, 12));
			
			// The slider is cleared and re-initialised before any blocks are added, so cards from
			// the previous build do not pile up on a refresh.
			slider.indent								= 5f;
			slider.clear();
			slider.init();
			scrollView.ResetPosition();
			
			if (isInventory) {
				foreach (UserPremiumItem upi in GameState.currentUser.premiumItems) {
					GameObject go				= null;
					switch (category) {
					// Owned acceleration items show a Buy button instead of Use. Every other
					// inventory category shows Use.
					case CATEGORY_ACCELERATION:
						if (upi.item.premium_accelerations == 1) {
							go					= createUserPremiumItemCard(upi);
							GameObject useButton	= ControlCollection.getControlChildByName(go, "UseButton");
							GameObject buyButton	= ControlCollection.getControlChildByName(go, "BuyButton");
							
							NGUITools.SetActive(useButton, false);
							NGUITools.SetActive(buyButton, true);
						}
						break;
					case CATEGORY_ALL:
						// The "All" tab is clicked once for every owned item and not at all when
						// the user owns nothing. Every owned item gets a card here, whatever its
						// category flags.
						category2_1.GetComponent<UITumbler>().OnClick();
						go					= createUserPremiumItemCard(upi);
						GameObject useButton2	= ControlCollection.getControlChildByName(go, "UseButton");
						GameObject buyButton2	= ControlCollection.getControlChildByName(go, "BuyButton");
						
						NGUITools.SetActive(useButton2, true);
						NGUITools.SetActive(buyButton2, false);
						break;
					case CATEGORY_BONUSES:
						if (upi.item.premium_bonuses == 1) {
							go					= createUserPremiumItemCard(upi);
							GameObject useButton3	= ControlCollection.getControlChildByName(go, "UseButton");
							GameObject buyButton3	= ControlCollection.getControlChildByName(go, "BuyButton");
							
							NGUITools.SetActive(useButton3, true);
							NGUITools.SetActive(buyButton3, false);
						}
						break;
					case CATEGORY_MERCENARIES:
						if (upi.item.premium_mercenaries == 1) {
							go					= createUserPremiumItemCard(upi);
							GameObject useButton4	= ControlCollection.getControlChildByName(go, "UseButton");
							GameObject buyButton4	= ControlCollection.getControlChildByName(go, "BuyButton");
							
							NGUITools.SetActive(useButton4, true);
							NGUITools.SetActive(buyButton4, false);
						}
						break;
					case CATEGORY_RESOURCES:
						if (upi.item.premium_resources == 1) {
							go					= createUserPremiumItemCard(upi);
							GameObject useButton5	= ControlCollection.getControlChildByName(go, "UseButton");
							GameObject buyButton5	= ControlCollection.getControlChildByName(go, "BuyButton");
							
							NGUITools.SetActive(useButton5, true);
							NGUITools.SetActive(buyButton5, false);
						}
						break;
					}
					
					if (go != null) {
						// The buttons are looked up again on the object that addBlock returns, so
						// the handlers are attached to the block placed in the slider, keyed
						// "inventory" plus the item id.
						GameObject gb				= slider.addBlock(go, "inventory"+upi.item.id);
						GameObject useButton		= ControlCollection.getControlChildByName(gb, "UseButton");
						GameObject buyButton		= ControlCollection.getControlChildByName(gb, "BuyButton");
						
						// Items whose code2 is "for_tutorial" open the beginner chest instead of
						// being used directly through IUsePremiumItem.
						if (upi.item.code2.Equals("for_tutorial")) {
							ControlCollection.setOnClick(useButton, new IOpenBeginnerChestClick(upi.item.id));
						} else {
							ControlCollection.setOnClick(useButton, new ICloseClick(this, new IUsePremiumItem(upi.item.id, GameState.currentUser.mainCityId), false));
						}
						
						// Affordability is checked once, when the card is built. If the user
						// cannot afford the item, Buy opens the small assistant window with a
						// not-enough-crystals message and a route to the bank instead of buying.
						if (GameState.currentUser.moneyEnough(upi.item.cost)) {
							ControlCollection.setOnClick(buyButton, new IBuyPremiumItem(upi.item.id, GameState.currentUser.mainCityId, buyButton));
						} else {
							AssistantSmallControl notice		= (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
							ControlCollection.setOnClick(buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(notice, false)));
						}
					}
				}
			} else {
				// Shop mode walks every known premium item and skips any whose canBuy is not 1.
				foreach(PremiumItem item in GameState.dicPremiumItems.Values) {
					GameObject go				= null;
					if (item.canBuy == 1) {
						switch (category) {
						case CATEGORY_ACCELERATION:
							// Each shop case clicks its category tab for every purchasable item,
							// whether or not that item matches the category flag.
							category1.GetComponent<UITumbler>().OnClick();
							if (item.premium_accelerations == 1) {
								go				= createPremiumItemCard(item);
								GameObject useButton				= ControlCollection.getControlChildByName(go, "UseButton");
								GameObject buyButton				= ControlCollection.getControlChildByName(go, "BuyButton");
								
								NGUITools.SetActive(useButton, false);
								NGUITools.SetActive(buyButton, true);
							}
							break;
						case CATEGORY_BEST:
							category2.GetComponent<UITumbler>().OnClick();
							if (item.premium_best == 1) {
								go				= createPremiumItemCard(item);
								
								GameObject useButton					= ControlCollection.getControlChildByName(go, "UseButton");
								GameObject buyButton					= ControlCollection.getControlChildByName(go, "BuyButton");
								
								NGUITools.SetActive(useButton, false);
								NGUITools.SetActive(buyButton, true);
							}
							break;
						case CATEGORY_BONUSES:
							category3.GetComponent<UITumbler>().OnClick();
							if (item.premium_bonuses == 1) {
								go				= createPremiumItemCard(item);
								
								GameObject useButton					= ControlCollection.getControlChildByName(go, "UseButton");
								GameObject buyButton					= ControlCollection.getControlChildByName(go, "BuyButton");
								
								NGUITools.SetActive(useButton, false);
								NGUITools.SetActive(buyButton, true);
							}
							break;
						case CATEGORY_MERCENARIES:
							category4.GetComponent<UITumbler>().OnClick();
							if (item.premium_mercenaries == 1) {
								go				= createPremiumItemCard(item);
								
								GameObject useButton					= ControlCollection.getControlChildByName(go, "UseButton");
								GameObject buyButton					= ControlCollection.getControlChildByName(go, "BuyButton");
								
								NGUITools.SetActive(useButton, false);
								NGUITools.SetActive(buyButton, true);
							}
							break;
						case CATEGORY_RESOURCES:
							category5.GetComponent<UITumbler>().OnClick();
							if (item.premium_resources == 1) {
								go				= createPremiumItemCard(item);
								
								GameObject useButton					= ControlCollection.getControlChildByName(go, "UseButton");
								GameObject buyButton					= ControlCollection.getControlChildByName(go, "BuyButton");
								
								NGUITools.SetActive(useButton, false);
								NGUITools.SetActive(buyButton, true);
							}
							break;
						}
						
						if (go!=null) {
							// Shop blocks are keyed "shop" plus the item id, which keeps them
							// apart from inventory keys.
							GameObject gb				= slider.addBlock(go, "shop"+item.id);
							GameObject useButton						= ControlCollection.getControlChildByName(gb, "UseButton");
							GameObject buyButton						= ControlCollection.getControlChildByName(gb, "BuyButton");
							if (item.code2.Equals("for_tutorial")) {
								ControlCollection.setOnClick(useButton, new IOpenBeginnerChestClick(item.id));
							} else {
								ControlCollection.setOnClick(useButton, new ICloseClick(this, new IUsePremiumItem(item.id, GameState.currentUser.mainCityId), false));
							}
							if (GameState.currentUser.moneyEnough(item.cost)) {
								ControlCollection.setOnClick(buyButton, new IBuyPremiumItem(item.id, GameState.currentUser.mainCityId, buyButton));
							} else {
								AssistantSmallControl notice		= (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
								ControlCollection.setOnClick(buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(notice, false)));
							}
						}
					}
				}
			}
			
			
			// On first show the list is pinned to the top, and that position becomes the saved
			// offset.
			if (firstShow) {
				scrollView.ResetPosition();
				scrollView.SetDragAmount(0.0f, 0.0f, false);
				currentOffset					= scrollView.transform.localPosition.y;
			} else {
				currentOffset					= scrollView.transform.localPosition.y;
				scrollView.ResetPosition();
				scrollView.SetDragAmount(0.0f, 0.0f, false);
				
				float startY					= scrollView.transform.localPosition.y;
				scrollView.SetDragAmount(1.0f, 1.0f, false);
				float endY						= scrollView.transform.localPosition.y;
				float allOffsetY				= endY - startY;
				float dragAmount				= allOffsetY != 0.0f ? (currentOffset - startY) / allOffsetY : 0.0f;
				scrollView.SetDragAmount(dragAmount, dragAmount, false);
			}
			
			// Takes down the spinner raised in show. When update is called directly, the spinner
			// is hidden even though none was shown.
			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
