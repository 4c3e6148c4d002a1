/*
 * Builds the shop window that lists the buildings the player can construct in the current city,
 * with one card per building, grouped by header tab category. show hides the building category,
 * unit buy and building info windows, stores the category and opens this window. It then starts a
 * coroutine that calls update once the window animation time has passed. update clears the slider,
 * filters GameState.ServerBuildingList against city and user state, and adds a card from
 * createGameCard for each remaining building. Each card shows cost and lock state and wires its
 * two buy buttons to build actions or to warning dialogs, depending on stored resources, crystals
 * and the build queue.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using SynelixFeudals;

namespace feudals2
{
	public class ShopControl : AnimatedControlWithHeader
	{
		private GameObject shopCard;
		
		private UIScrollView scrollView;
		private UIApexSlider slider;
		
		private GameObject tab1;
		private GameObject tab2;
		private GameObject tab3;
		private GameObject tab4;
		
		/// <summary>
		/// Red badges on the four header tabs; show hides all four each time the window opens.
		/// </summary>
		private GameObject count1;
		private GameObject count2;
		private GameObject count3;
		private GameObject count4;
		
		private UILabel tab1Label;
		private UILabel tab2Label;
		private UILabel tab3Label;
		private UILabel tab4Label;
		
		/// <summary>
		/// Selected shop tab, set by show and read by update for filtering and by setHeader to
		/// highlight a tab.
		/// </summary>
		private int category;	
		
		/// <summary>
		/// Looks up the window, the shared header and the card template by name, then caches the
		/// scroll view, slider and header tab objects; this relies on every named child being
		/// present.
		/// </summary>
		public ShopControl() : base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ShopWindow");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			shopCard = ControlCollection.getInstance().getNamedGO("ShopCard");
			
			GameObject allScroll = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = allScroll.GetComponent<UIScrollView>();
			slider = allScroll.GetComponent<UIApexSlider>();
			
			tab1 = ControlCollection.getControlChildByName(header, "Tab1");
			tab2 = ControlCollection.getControlChildByName(header, "Tab2");
			tab3 = ControlCollection.getControlChildByName(header, "Tab3");
			tab4 = ControlCollection.getControlChildByName(header, "Tab4");
			
			count1 = ControlCollection.getControlChildByName(header, "RedRound1");
			count2 = ControlCollection.getControlChildByName(header, "RedRound2");
			count3 = ControlCollection.getControlChildByName(header, "RedRound3");
			count4 = ControlCollection.getControlChildByName(header, "RedRound4");
			
			tab1Label = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
			tab2Label = ControlCollection.getControlChildByName(header, "Tab2Text").GetComponent<UILabel>();
			tab3Label = ControlCollection.getControlChildByName(header, "Tab3Text").GetComponent<UILabel>();
			tab4Label = ControlCollection.getControlChildByName(header, "Tab4Text").GetComponent<UILabel>();
		}
		
		/// <summary>
		/// category is stored before the base show is called, so later header and list building see
		/// the new tab. The card list is not built here but after a delay by updateDelay.
		/// </summary>
		public void show(IClick myClick, IClick parentClick, int category, int showType)
		{
			ControlCollection.getInstance().getNamedControl("BuildingCategory").hide();
			AnimatedControlWithHeader unitBuyControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("UnitBuy");
			unitBuyControl.hide(2);
			AnimatedControlWithHeader buildingInfoControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingInfo");
			buildingInfoControl.hide(1);
			this.category = category;
			show(myClick, parentClick, showType);
			ControlHelper.selectBackCloseButton(header, this);
			NGUITools.SetActive(count1, false);
			NGUITools.SetActive(count2, false);
			NGUITools.SetActive(count3, false);
			NGUITools.SetActive(count4, false);
			API.mainThread.StartCoroutine(this.updateDelay());
		}
		
		/// <summary>
		/// Waits GameState.windowAnimDurationMillis before rebuilding, so cards are created after
		/// the opening animation; the coroutine runs on API.mainThread, not on this object.
		/// </summary>
		private IEnumerator updateDelay()
		{
			yield return new WaitForTime(GameState.windowAnimDurationMillis);
			update();
		}

		/// <summary>
		/// Clears the slider's cards after the base hide, so the next open starts from an empty
		/// list.
		/// </summary>
		public void hide (int hideType)
		{
			base.hide (hideType);
			slider.clear();
		}
		
		/// <summary>
		/// Instantiates a copy of the ShopCard template and fills it for building b. The built
		/// count label is hidden when the city has none of this type; otherwise it is formatted
		/// with BUILT_COLON, e.g. two such buildings show 2.
		/// </summary>
		private GameObject createGameCard(BuildingInfo b)
		{
			GameObject go = Object.Instantiate(shopCard) as GameObject;
			
			GameObject forRes = ControlCollection.getControlChildByName(go, "ForRes");
			GameObject forCry = ControlCollection.getControlChildByName(go, "ForCry");
			
			UILabel builtCount = ControlCollection.getControlChildByName(go, "BuiltCount").GetComponent<UILabel>();
			
			int count = CommonHelper.getCityBuildingsByType(b.buildingType).Count ;
			if (count == 0)
			{
				NGUITools.SetActive(builtCount.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(builtCount.gameObject, true);
				builtCount.text = string.Format(TextConstants.BUILT_COLON(), count);
			}
			
			UILabel title = ControlCollection.getControlChildByName(go, "Title").GetComponent<UILabel>();
			title.text = b.buildingName;
			UILabel level = ControlCollection.getControlChildByName(go, "Level").GetComponent<UILabel>();
			level.text = "" + b.level;
			UILabel time = ControlCollection.getControlChildByName(go, "Time").GetComponent<UILabel>();
			time.text = CommonHelper.getOutputDuration(b.getBuildingTime());
			// Each cost label reads b.Cost with a key from CommonConstants.items; the same keys
			// are used below to compare against the city's stores, so a label and its check must
			// keep the same key.
			UILabel stone = ControlCollection.getControlChildByName(go, "Stone").GetComponent<UILabel>();
			stone.text = "" + b.Cost[CommonConstants.items[2003]];
			UILabel wood = ControlCollection.getControlChildByName(go, "Wood").GetComponent<UILabel>();
			wood.text = "" + b.Cost[CommonConstants.items[2002]];
			UILabel food = ControlCollection.getControlChildByName(go, "Food").GetComponent<UILabel>();
			food.text = "" + b.Cost[CommonConstants.items[2005]];
			UILabel iron = ControlCollection.getControlChildByName(go, "Iron").GetComponent<UILabel>();
			iron.text = "" + b.Cost[CommonConstants.items[2004]];
			
			GameObject icon = ControlCollection.getControlChildByName(go, "Icon");
			GameObject btn = ControlCollection.getControlChildByName(go, "Btn");
			GameObject LockObject = ControlCollection.getControlChildByName(go, "Lock");
			
			ControlCollection.setControlImage(icon, b.buildingImageNameBig);
			ControlCollection.setOnClick(btn, new IOpenBuildingRestrClick(myClick, b, 10));
			
			icon.transform.localScale = new Vector3(0.75f, 0.75f, 1);
			
			// count2 is the crystal price, reused below for the money checks of the crystal
			// button.
			UILabel crystalCount = ControlCollection.getControlChildByName(go, "CrystalCount").GetComponent<UILabel>();
			int count2 = b.Cost[CommonConstants.items[2001]];
			crystalCount.text = "" + count2;
			
			//Check if enough resources
			if (b.Cost[CommonConstants.items[2003]] > GameState.currentCity.StoredStone)
			{
				setRedText(stone, true);
			}
			else
			{
				setRedText(stone, false);
			}
			if (b.Cost[CommonConstants.items[2002]] > GameState.currentCity.StoredWood)
			{
				setRedText(wood, true);
			}
			else
			{
				setRedText(wood, false);
			}
			if (b.Cost[CommonConstants.items[2005]] > GameState.currentCity.StoredFood)
			{
				setRedText(food, true);
			}
			else
			{
				setRedText(food, false);
			}
			if (b.Cost[CommonConstants.items[2004]] > GameState.currentCity.StoredIron)
			{
				setRedText(iron, true);
			}
			else
			{
				setRedText(iron, false);
			}
			
			// Restriction text
			GameObject restrictionPanel = ControlCollection.getControlChildByName(go, "RestrictionPanel");
			UILabel restrictionText = ControlCollection.getControlChildByName(restrictionPanel, "RestrictionText").GetComponent<UILabel>();
			
			List<BuildingInfo.BuildingRestriction> restrictionList = CommonHelper.checkBuildingRestrictions(b);
			
			
			// A null or empty restriction list unlocks the card: panel hidden, both buy buttons
			// shown, lock hidden and icon in color. Otherwise the buy buttons are hidden and the
			// restriction text lists each unmet requirement.
			if (restrictionList == null || restrictionList.Count == 0)
			{
				NGUITools.SetActive(restrictionPanel, false);
				NGUITools.SetActive(forRes, true);
				NGUITools.SetActive(forCry, true);
				NGUITools.SetActive(LockObject, false);
				ControlCollection.setLockControlGray(icon, false);
			}
			else
			{
				NGUITools.SetActive(restrictionPanel, true);
				NGUITools.SetActive(forRes, false);
				NGUITools.SetActive(forCry, false);
				NGUITools.SetActive(LockObject, true);
				ControlCollection.setLockControlGray(icon, true);
				
				string text = string.Empty;
				
				foreach (BuildingInfo.BuildingRestriction restriction in restrictionList)
				{
					// Only restriction ids 1 (building) and 5 (science) add text; any other id is
					// ignored.
					switch(restriction.restrictionType.Id())
					{
						case 1:	
							
							BuildingInfo targetBuilding = CommonHelper.getBuildingInfoByLevelAndType(restriction.level, restriction.type);
							BuildingInfo targetBuilding2 = CommonHelper.getBuildingInfoByLevelAndType(restriction.level2, restriction.type2);
							
							// Falls back to the second alternative when the first building is not
							// found, and prefers it whenever the city is the user's capital and
							// the alternative exists. E.g. in the capital with both found, the
							// level2/type2 building is named.
							if (targetBuilding == null || (GameState.currentCity.id == GameState.currentUser.capitalId && targetBuilding2 != null))
							{
								targetBuilding = targetBuilding2;
							}
							
							text += TextConstants.BUILDING_NEEDED() + '\n' + targetBuilding.buildingName + '\n' + string.Format(TextConstants.TH_LEVEL(), targetBuilding.level.ToString());
							break;

						case 5:
							Science targetScience = Science.getScienceByLevelAndType(restriction.level, restriction.type);
							
							text += TextConstants.SCIENCE_NEEDED() + '\n' + targetScience.name + '\n' + string.Format(TextConstants.TH_LEVEL(), targetScience.level.ToString());
							break;
					}
					
				}
				
				restrictionText.text = text;
				
			}
			
			// Dialog clicks shared by the branches below: one sends the player to the premium shop
			// for missing resources, the other offers the bank or closes the small assistant
			// window for missing crystals.
			IClick ICloseResourcesWindow = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10));
			AssistantSmallControl assControl = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			IClick ICloseCrystalsWindow = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(assControl, false));
			
			// if not in queue; simple case
			if (GameState.currentCity.buildingQueue.Count == 0)
			{
				//no in queue
				IClick IConstruct = new IGetBuildingClick(b, 3, false);
				IClick ICoins = new IGetBuildingClick(b, 3, true);
				
				// With an empty queue, the resource button builds directly when resources suffice
				// and the crystal button buys when the crystal price is affordable; otherwise each
				// opens its warning dialog.
				ControlCollection.setOnClick(forCry, ICoins);
				ControlCollection.setOnClick(forRes, IConstruct);
				
				//right button purchase
				if (GameState.currentUser.moneyEnough(count2))
				{
					ControlCollection.setOnClick(forCry, ICoins);
					
				}
				else
				{
					ControlCollection.setOnClick(forCry, ICloseCrystalsWindow);
				}
				
				//left button
				if (GameState.currentCity.resourceEnough(b))
				{
					ControlCollection.setOnClick(forRes, IConstruct);
				}
				else 
				{
					ControlCollection.setOnClick(forRes, ICloseResourcesWindow);
				}
			}
			//	complex case
			else
			{
				//button purchase
				IClick IConstruct = new IGetBuildingClick(b, 3, false, true);
				IClick ICoins = new IGetBuildingClick(b, 3, true, true);
				
				
				// Extending the queue costs crystals in proportion to its length: with 2 queued
				// items and an addQueueFactor of 5, addQueueCost is 10.
				int addQueueCost = GameState.currentCity.buildingQueue.Count * GameState.addQueueFactor;
				
				string addQueueText = string.Format(TextConstants.EXTEND_QUEUE_FOR_MONEY(), addQueueCost);
				
				// With enough resources, the resource button opens a confirm dialog whose Add
				// option closes it and runs IConstruct, but only if the extension is affordable;
				// otherwise the dialog offers the bank.
				if (GameState.currentCity.resourceEnough(b))
				{
					if (GameState.currentUser.moneyEnough(addQueueCost))
					{
						ControlCollection.setOnClick(forRes, new IOpenAssistantSmallClick(addQueueText, 
							TextConstants.ADD(), 
							TextConstants.CLOSE(), 
							new ICloseClick(assControl, IConstruct), 
							new ICloseClick(assControl),
							true));
					}
					else
					{
						ControlCollection.setOnClick(forRes, new IOpenAssistantSmallClick(addQueueText + " "+ TextConstants.NOT_ENOUGH_CRYSTALS(), 
							TextConstants.OK(), 
							TextConstants.CLOSE(), 
							new IOpenBankClick(myClick), 
							new ICloseClick(assControl, false)));
					}	
				}
				else 
				{
					ControlCollection.setOnClick(forRes, ICloseResourcesWindow);
				}
				
				//button coins
				if (GameState.currentUser.moneyEnough(count2 + addQueueCost))
				{
					// The crystal button must cover both the card price and the extension: a price
					// of 30 plus an extension cost of 10 needs 40 crystals.
					ControlCollection.setOnClick(forCry, new IOpenAssistantSmallClick(addQueueText, 
						TextConstants.ADD(), 
						TextConstants.CLOSE(), 
						new ICloseClick(assControl, ICoins), 
						new ICloseClick(assControl),
						true));
				}
				else
				{
					ControlCollection.setOnClick(forCry, ICloseCrystalsWindow);
				}
			}
			
			return go;
		}
		
		/// <summary>
		/// Colors a cost label red when the cost is greater than the stored amount, else the normal
		/// brown; an exact match counts as enough.
		/// </summary>
		private void setRedText(UILabel label, bool value)
		{
			if (value)
			{
				label.color = CommonHelper.convertColor(220, 26, 26);
			}
			else 
			{
				label.color = CommonHelper.convertColor(109, 70, 1);
			}
		}
		
		/// <summary>
		/// Resets the slider (indent 20, cleared, reinitialized) and the scroll position, then
		/// walks every server building once. A building gets a card only if it passes the
		/// visibility, barracks/port and count filters below; the scroll position is reset again
		/// after all cards are added.
		/// </summary>
		public override void update()
		{
			setHeader();
			
			slider.indent = 20f;
			slider.clear();
			slider.init();
			
			scrollView.ResetPosition();
			
			
			foreach (BuildingInfo b in GameState.ServerBuildingList.Values)
			{
				// Only the lowest level of each building type is offered, since minLevel must
				// equal b.level.
				int minLevel = CommonHelper.getMinLevelForBuildingType(b.buildingObject.type);
				
				// visibility conditions
				if (b.sortType != category
					|| minLevel != b.level
					|| (b.isReligious && ((GameState.currentCity.religionId != -1 || CommonHelper.religiousInQueue())))
					|| ((GameState.currentCity.id == GameState.currentUser.capitalId) && b.capitalType == 3
						|| ((GameState.currentCity.id != GameState.currentUser.capitalId) && b.capitalType == 2)
						|| b.forCitadel
						|| (GameState.currentCity.religionId != -1 && b.isReligious)))
				{
					// A building is skipped when its sortType differs from the tab, when it is
					// religious and the city already has a religion or one is queued, when it has
					// capitalType 3 in the capital or capitalType 2 elsewhere, or when forCitadel
					// is set.
					continue;
				}
				
				// one barracks\port only
				if ((b.buildingType == 5 || b.buildingType == 19) && 
					(CommonHelper.getBuildingInCityByType(5) != null || CommonHelper.getBuildingInCityByType(19) != null))
				{
					// Types 5 and 19 exclude each other: once the city has either one, neither is
					// offered.
					continue;
				}
				
				// count restriction
				int countCityLimit = b.countRestriction;
				
				// A limit of -1 disables the count check; otherwise a false result from
				// checkCountCityBuildingByType for that limit skips the building.
				if (countCityLimit != -1 && 
					!CommonHelper.checkCountCityBuildingByType(b.buildingObject.type, countCityLimit))
				{
					continue;
				}
				
				GameObject card = createGameCard(b);
				// Each card is added to the slider under the name "card" followed by b.binName.
				string binName = "card" + b.binName;
				slider.addBlock(card, binName);
				GameObject cot2 = ControlCollection.getControlChildByName(scrollView.gameObject, binName);
			}
			
			scrollView.ResetPosition();
		}
		
		/// <summary>
		/// Fills the four tabs with labels and clicks; tabs 1, 2 and 4 reopen the shop with that
		/// category, while tab 3 opens the troop buy window instead. The switch highlights the tab
		/// equal to category, and a value outside 1 to 4 highlights none.
		/// </summary>
		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(header, this);
			
			string[] sTexts = { TextConstants.RESOURCES(), TextConstants.ATTACK(), TextConstants.DEFENCE(), TextConstants.OTHERS() };
			IClick[] iClicks = {
				new IOpenShopClick(this.parentClick, 1, 11), 
				new IOpenShopClick(this.parentClick, 2, 11), 
				new IOpenTroopBuyWindowClick(this.parentClick, 2, 1, 11),
				new IOpenShopClick(this.parentClick, 4, 11),};
			ControlHelper.setHeader(header, TextConstants.SHOP_CONST(), sTexts, iClicks);
			switch(this.category)
			{
				case 1:
					ControlHelper.selectHeader(header, 1);
					break;
				case 2:
					ControlHelper.selectHeader(header, 2);
					break;
				case 3:
					ControlHelper.selectHeader(header, 3);
					break;
				case 4:
					ControlHelper.selectHeader(header, 4);
					break;
			}
		}
	}
}
