/*
 * Shows a scrollable reference panel for one kind of game object, with one card per level. show
 * stores the category code and the id, then update rebinds the close button, rebuilds the cards
 * and scrolls back to the start. fillDescription picks the data set from GameState by category and
 * sorts it by level. It fills the header labels from the lowest level, then clones the FAQCard
 * template once per level through the matching create…Card method. Each card is sized to its
 * description and added to the slider, and its cost counts are shortened by getCountString.
 */
namespace feudals2
{
	using System;
	using UnityEngine;
	using System.Collections.Generic;
	using System.Linq;
	
	public class FAQControl : AnimatedControl
	{
		private UILabel name;
		private UILabel DescriptionAll;
		private GameObject redExitButton;

		/// <summary>
		/// Template cloned for every card; the clones, not the template, are handed to the slider.
		/// </summary>
		private GameObject FAQCard;
		/// <summary>
		/// The slider and the scroll view both come from the same "Scroll" child: the slider holds
		/// the card blocks, and the scroll view is only reset to its start position.
		/// </summary>
		private UIApexSlider slider;
		private UIScrollView view;
		
		/// <summary>
		/// Id matched against the type field of the chosen data set; for category 1 only ids 1 to
		/// 34 produce anything.
		/// </summary>
		private int buildingType;
		/// <summary>
		/// Category code: 1 buildings, 2 science, 3 rooms, 6 union science; any other value leaves
		/// the slider empty and the labels as they were.
		/// </summary>
		private int type;
		
		public FAQControl() : base()
		{	
			cntrl = ControlCollection.getInstance().getNamedGO("FAQ");
			
			redExitButton = getChildByName ("Close");
			
			name = getChildByName("LabelName").GetComponent<UILabel>();
			DescriptionAll = getChildByName("DescriptionAll").GetComponent<UILabel>();
			
			slider = getChildByName("Scroll").GetComponent<UIApexSlider>();
	
			view = getChildByName("Scroll").GetComponent<UIScrollView>();
			FAQCard = ControlCollection.getInstance().getNamedGO("FAQCard");
			CommonHelper.aspectRatioResizePanel(slider.GetComponent<UIPanel>(), 2);
		}
		
		/// <summary>
		/// The fields are set after show(1) and before update, so the content is built from this
		/// call's arguments.
		/// </summary>
		public void show(int type, int buildingType)
		{
			show(1);
			this.buildingType = buildingType;
			this.type = type;
			update();
		}
		
		
		public override void update ()
		{
			// The close handler is bound again on every refresh rather than once in the
			// constructor.
			ControlCollection.setOnClick(redExitButton, new ICloseClick(this, false));
			
			fillDescription();
			// Reset after the cards are added, so a new listing starts at the top instead of the
			// previous scroll offset.
			view.ResetPosition();
		}
		
		public override void hide()
		{
			// The scroll position is reset before the hide animation is started.
			view.ResetPosition();
			hide(10);
		}

		
		private void fillDescription(){
			// Clearing and reinitialising first makes repeated calls replace the cards instead of
			// appending to them.
			slider.clear();
			slider.init();
			
			// Every branch reads index 0 without a check, so an id with no matching entries
			// throws.
			if (type == 1 && (buildingType >= 1 && buildingType <= 34)){
				var buildings = GameState.ServerBuildingList.Select(x => x.Value).Where(x => x.buildingType == buildingType).OrderBy(x => x.level).ToList();
				name.text = buildings[0].buildingName;
				// A level-0 entry gets no card of its own, and its header text comes from the next
				// level, which needs at least two entries.
				if (buildings[0].level == 0)
					DescriptionAll.text = buildings[1].buildingBriefDescription;
				else
					DescriptionAll.text = buildings[0].buildingBriefDescription;
				
				foreach (var building in buildings){
					if (building.level == 0)	
						continue;
					var buildingCard = createBuildingCard(building);
					// Height is the description label height plus 58, or 100 when that sum is not
					// above 90: a 20-high label gives 78, so 100; a 40-high label gives 98.
					buildingCard.GetComponent<UISprite>().height = ((int)ControlCollection.getControlChildByName(buildingCard, "Description").GetComponent<UILabel>().localSize.y + 58) > 90 ? ((int)ControlCollection.getControlChildByName(buildingCard, "Description").GetComponent<UILabel>().localSize.y + 58) : 100;
					slider.addBlock(buildingCard, "building");
				}
			} else if (type == 2){
				// Unlike buildings, science lists give every entry a card, whatever its level.
				var science = GameState.science.Select(x => x.Value).Where(x => x.type == buildingType).OrderBy(x => x.level).ToList();
				name.text = science[0].name;
				DescriptionAll.text = science[0].description2;
				
				foreach (var scince in science){
					var scienceCard = createScinceCard(scince);
					scienceCard.GetComponent<UISprite>().height = ((int)ControlCollection.getControlChildByName(scienceCard, "Description").GetComponent<UILabel>().localSize.y + 58) > 90 ? ((int)ControlCollection.getControlChildByName(scienceCard, "Description").GetComponent<UILabel>().localSize.y + 58) : 100;
					slider.addBlock(scienceCard, "building");
				}
			}else if (type == 6){
				var science = GameState.unionScience.Select(x => x.Value).Where(x => x.type == buildingType).OrderBy(x => x.level).ToList();
				name.text = science[0].name;
				DescriptionAll.text = science[0].description2;
				
				foreach (var scince in science){
					var scienceCard = createUnionScinceCard(scince);
					scienceCard.GetComponent<UISprite>().height = ((int)ControlCollection.getControlChildByName(scienceCard, "Description").GetComponent<UILabel>().localSize.y + 58) > 90 ? ((int)ControlCollection.getControlChildByName(scienceCard, "Description").GetComponent<UILabel>().localSize.y + 58) : 100;
					slider.addBlock(scienceCard, "building");
				}
			} else if (type == 3){
				// Rooms take their header text from description_add rather than a brief
				// description.
				var building = GameState.rooms.Select(x => x.Value).Where(x => x.type == buildingType).OrderBy(x => x.level).ToList();
				name.text = building[0].name;
				DescriptionAll.text = building[0].description_add;
				
				foreach (var room in building){
					var roomCard = createRoomCard(room);
					roomCard.GetComponent<UISprite>().height = ((int)ControlCollection.getControlChildByName(roomCard, "Description").GetComponent<UILabel>().localSize.y + 58) > 90 ? ((int)ControlCollection.getControlChildByName(roomCard, "Description").GetComponent<UILabel>().localSize.y + 58) : 100;
					slider.addBlock(roomCard, "building");
				}
			}

		}

		private GameObject createUnionScinceCard(UnionScience scince){
			var scienceCard = UnityEngine.Object.Instantiate(FAQCard) as GameObject;
			var building = ControlCollection.getControlChildByName(scienceCard, "RestrSince");
			NGUITools.SetActive(building, true);
			var number = ControlCollection.getControlChildByName(scienceCard, "Number").GetComponent<UILabel>();
			var descr = ControlCollection.getControlChildByName(scienceCard, "Description").GetComponent<UILabel>();
			
			number.text = scince.level.ToString();
			descr.text = scince.description;
			ControlCollection.getControlChildByName(scienceCard, "SinceCount1").GetComponent<UILabel>().text = getCountString(scince.costSilver);
			// productivityAmount is multiplied by 60 before being formatted as a duration in the
			// second cost slot.
			ControlCollection.getControlChildByName(scienceCard, "SinceCount2").GetComponent<UILabel>().text = CommonHelper.getOutputDuration((int)scince.productivityAmount * 60);
			return scienceCard;
		}
		
		private GameObject createRoomCard(Room room){
			var roomCard = UnityEngine.Object.Instantiate(FAQCard) as GameObject;
			var building = ControlCollection.getControlChildByName(roomCard, "RestrSince");
			NGUITools.SetActive(building, true);
			var number = ControlCollection.getControlChildByName(roomCard, "Number").GetComponent<UILabel>();
			var descr = ControlCollection.getControlChildByName(roomCard, "Description").GetComponent<UILabel>();
			
			number.text = room.level.ToString();
			descr.text = room.description;
			// A room that costs no silver shows its gold cost instead, with the first slot's icon
			// switched to the crystal image.
			if (room.costSilver == 0){
				var icon = ControlCollection.getControlChildByName(roomCard, "SinceIcon1");
				ControlCollection.setControlImage(icon, "ic_crystall");
				ControlCollection.getControlChildByName(roomCard, "SinceCount1").GetComponent<UILabel>().text = getCountString(room.costGold);
			} else {
				ControlCollection.getControlChildByName(roomCard, "SinceCount1").GetComponent<UILabel>().text = getCountString(room.costSilver);
			}
			// The room time is multiplied by 1000 before being passed to getTimeAsString, as the
			// science cards also do.
			ControlCollection.getControlChildByName(roomCard, "SinceCount2").GetComponent<UILabel>().text = CommonHelper.getTimeAsString(room.getRoomTime()*1000);
			return roomCard;
		}
		
		private GameObject createScinceCard(Science scince){
			var scianceCard = UnityEngine.Object.Instantiate(FAQCard) as GameObject;
			var building = ControlCollection.getControlChildByName(scianceCard, "RestrSince");
			NGUITools.SetActive(building, true);
			var number = ControlCollection.getControlChildByName(scianceCard, "Number").GetComponent<UILabel>();
			var descr = ControlCollection.getControlChildByName(scianceCard, "Description").GetComponent<UILabel>();
			
			number.text = scince.level.ToString();
			descr.text = scince.description;
			ControlCollection.getControlChildByName(scianceCard, "SinceCount1").GetComponent<UILabel>().text = getCountString(scince.costSilver);
			// The processing time depends on GameState.currentCity, so the listed times follow
			// whichever city is current when the panel is filled.
			ControlCollection.getControlChildByName(scianceCard, "SinceCount2").GetComponent<UILabel>().text = CommonHelper.getTimeAsString(scince.getProccessingTime(GameState.currentCity)*1000);
			return scianceCard;
		}
		
		private GameObject createBuildingCard(BuildingInfo building){
			var buildingCard = UnityEngine.Object.Instantiate(FAQCard) as GameObject;
			var item = ControlCollection.getControlChildByName(buildingCard, "RestrBuilding");
			NGUITools.SetActive(item, true);
			var number = ControlCollection.getControlChildByName(buildingCard, "Number").GetComponent<UILabel>();
			var descr = ControlCollection.getControlChildByName(buildingCard, "Description").GetComponent<UILabel>();
			
			number.text = building.level.ToString();
			descr.text = building.buildingFullDescription;
			// Item ids are checked in this order, and each one with a positive cost takes the next
			// free ResIcon/ResCount slot: if only the second and fourth ids have costs, they fill
			// slots 1 and 2.
			var items = new List<int>{ 2002, 2003, 2004, 2005, 2006, 2008 };
			
			int countRest = 1;
			foreach (int curr in items)
			{
				int count;
				bool wasSet = building.cost.TryGetValue(CommonConstants.items.get(curr), out count);
				if (wasSet && (count > 0))
				{
					var icon = ControlCollection.getControlChildByName(buildingCard, "ResIcon" + countRest);
					ControlCollection.setControlImage(icon, CommonConstants.items.get(curr).Smallpic());
					var iCount = ControlCollection.getControlChildByName(buildingCard, "ResCount" + countRest).GetComponent<UILabel>();
					iCount.text = getCountString(count);
					
					++countRest;
				}
			}
			
			// Written after the loop, so ResCount4 ends up holding the build time, computed from
			// the current city's productivity entry for productivityType[5].
			ControlCollection.getControlChildByName(buildingCard, "ResCount4").GetComponent<UILabel>().text = CommonHelper.getOutputDuration(building.getBuildingTime(GameState.currentCity.productivity[CommonConstants.productivityType[5]]));
			return buildingCard;
		}
		
		/// <summary>
		/// Values above 1000 and below 10,000,000 become whole thousands ("2 K" for 2500);
		/// 10,000,000 and above become whole millions ("25 M" for 25,600,000); 1000 and below,
		/// negatives included, print unchanged.
		/// </summary>
		private string getCountString(int resCount){
			if ((resCount > 1000) && (resCount < 10000000))
				return resCount / 1000 + " K";
			else if (resCount >= 10000000)
				return resCount / 1000000 + " M";
			else
				return resCount.ToString();
		}
	}
}
