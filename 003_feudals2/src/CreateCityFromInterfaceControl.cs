/*
 * Drives the city-founding dialog bound to the "FoundCity" object: the constructor looks up its
 * labels and buttons once, and show records the target tile and whether it came from a map tile
 * before calling update. Each update sets canBuild to true, fills the required and stored amounts,
 * then lets setResoursIndicator and CheckValid clear the flag for any unmet rule. Only after both
 * checks run is the accept button colored or grayed and given its handler, so this order must be
 * kept. When the dialog was not opened from a map tile, every update replaces the tile with
 * GameState.randomFreeCord.
 */
using UnityEngine;
using System.Linq;

namespace feudals2
{
	class CreateCityFromInterfaceControl : Control
	{
		private UILabel needFood;
		private UILabel needWood;
		private UILabel needIron;
		private UILabel needStone;		
		private UILabel needSilver;
		
		private UILabel haveFood;
		private UILabel haveWood;
		private UILabel haveIron;
		private UILabel haveStone;		
		private UILabel haveSilver;
		
		private UILabel cultureCount;
		private UILabel settlersCount;		
		private UILabel coords;
		private UILabel haveCity;
		
		private UILabel towerLVL;	
		
		private GameObject cancelBtn;
		private GameObject acceptBtn;
		
		/// <summary>
		/// Starts true on each update and is only ever cleared by the checks, so one failed rule
		/// blocks founding until the next update.
		/// </summary>
		private bool canBuild;
		
		private bool fromMapTile;
		private Vector3 tile;	
		
		/// <summary>
		/// Every child is looked up by name under "FoundCity", so renaming a child object in the
		/// scene breaks this lookup.
		/// </summary>
		public CreateCityFromInterfaceControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("FoundCity");
			needFood = ControlCollection.getControlChildByName(cntrl, "NeedFood").GetComponent<UILabel>();
			needIron = ControlCollection.getControlChildByName(cntrl, "NeedIron").GetComponent<UILabel>();
			needWood = ControlCollection.getControlChildByName(cntrl, "NeedWood").GetComponent<UILabel>();
			needStone = ControlCollection.getControlChildByName(cntrl, "NeedStone").GetComponent<UILabel>();
			needSilver = ControlCollection.getControlChildByName(cntrl, "NeedSilver").GetComponent<UILabel>();
			
			haveFood = ControlCollection.getControlChildByName(cntrl, "HaveFood").GetComponent<UILabel>();
			haveIron = ControlCollection.getControlChildByName(cntrl, "HaveIron").GetComponent<UILabel>();
			haveWood = ControlCollection.getControlChildByName(cntrl, "HaveWood").GetComponent<UILabel>();
			haveStone = ControlCollection.getControlChildByName(cntrl, "HaveStone").GetComponent<UILabel>();
			haveSilver = ControlCollection.getControlChildByName(cntrl, "HaveSilver").GetComponent<UILabel>();
			
			cultureCount = ControlCollection.getControlChildByName(cntrl, "CultureCount").GetComponent<UILabel>();
			settlersCount = ControlCollection.getControlChildByName(cntrl, "SettlersCount").GetComponent<UILabel>();
			coords = ControlCollection.getControlChildByName(cntrl, "Coords").GetComponent<UILabel>();
			haveCity = ControlCollection.getControlChildByName(cntrl, "HaveCity").GetComponent<UILabel>();
			
			cancelBtn = ControlCollection.getControlChildByName(cntrl, "Cancel");
			acceptBtn = ControlCollection.getControlChildByName(cntrl, "Found");
			towerLVL = ControlCollection.getControlChildByName(cntrl, "TowerLevel").GetComponent<UILabel>();
			canBuild = true;
		}

		/// <summary>
		/// Stores the arguments before update runs, because update reads tile and fromMapTile to
		/// decide the coordinates and the accept handler.
		/// </summary>
		public void show(Vector3 tile, bool fromMapTile)
		{	
			this.tile = tile;
			this.fromMapTile = fromMapTile;
			show(myClick, parentClick);
			update();
		}

		public override void hide()
		{
			base.hide();
		}
		
		public override void update()
		{
			canBuild = true;
			if(!fromMapTile)
			{	
				tile = GameState.randomFreeCord;
			}
			setCurrentResours();
			setResoursIndicator();	
			// Only x and y are shown; z is not part of the label.
			coords.text = tile.x + ":" + tile.y;			
			CheckValid();
			
			if(canBuild)
			{
				ControlCollection.setControlColored(acceptBtn);
				// The handler captures the tile at this moment, and because a non-map tile changes
				// on every update, the button is rewired each time.
				ControlCollection.setOnClick(acceptBtn, new ISendSettlersClick(this,tile));
			}
			else
			{				
				ControlCollection.setControlGray(acceptBtn);
				// Gray state comes with no handler given, so the accept button has nothing bound
				// while a rule is unmet.
				ControlCollection.setOnClick(acceptBtn, null);
			}
			
			ControlCollection.setOnClick(cancelBtn, new ICloseClick(this));
		}
		
		private void setCurrentResours()
		{			
			needFood.text = GameState.createCityCost[CommonConstants.items[2005]].ToString();
			needWood.text = GameState.createCityCost[CommonConstants.items[2002]].ToString();
			needIron.text = GameState.createCityCost[CommonConstants.items[2004]].ToString();			
			needStone.text = GameState.createCityCost[CommonConstants.items[2003]].ToString();
			needSilver.text = GameState.createCityCost[CommonConstants.items[2008]].ToString();
			
			haveFood.text = GameState.currentCity.StoredFood.ToString();
			haveWood.text = GameState.currentCity.StoredWood.ToString();
			haveIron.text = GameState.currentCity.StoredIron.ToString();			
			haveStone.text = GameState.currentCity.StoredStone.ToString();
			haveSilver.text = GameState.currentCity.StoredSilver.ToString();
			
			cultureCount.text = ((int)GameState.currentUser.culture) + "";
		}

		/// <summary>
		/// Each resource uses the same test: cost above stock gets the 255,0,0 color and blocks
		/// founding, otherwise the 18,122,32 color. A cost equal to the stock passes.
		/// </summary>
		private void setResoursIndicator()
		{
			if(GameState.createCityCost[CommonConstants.items[2005]] > GameState.currentCity.StoredFood)
			{
				haveFood.color = CommonHelper.convertColor(255, 000, 000);
				canBuild = false;
			}
			else
			{
				haveFood.color = CommonHelper.convertColor(018, 122, 032);
			}
			
			if(GameState.createCityCost[CommonConstants.items[2002]] > GameState.currentCity.StoredWood)
			{
				haveWood.color = CommonHelper.convertColor(255, 000, 000);
				canBuild = false;
			}
			else
			{
				haveWood.color = CommonHelper.convertColor(018, 122, 032);
			}
			
			if(GameState.createCityCost[CommonConstants.items[2004]] > GameState.currentCity.StoredIron)
			{
				haveIron.color = CommonHelper.convertColor(255, 000, 000);
				canBuild = false;
			}
			else
			{
				haveIron.color = CommonHelper.convertColor(018, 122, 032);
			}
			
			if(GameState.createCityCost[CommonConstants.items[2003]] > GameState.currentCity.StoredStone)
			{
				haveStone.color = CommonHelper.convertColor(255, 000, 000);
				canBuild = false;
			}
			else
			{
				haveStone.color = CommonHelper.convertColor(018, 122, 032);
			}
			
			if(GameState.createCityCost[CommonConstants.items[2008]] > GameState.currentCity.StoredSilver)
			{
				haveSilver.color = CommonHelper.convertColor(255, 000, 000);
				canBuild = false;
			}
			else
			{
				haveSilver.color = CommonHelper.convertColor(018, 122, 032);
			}

			// The culture needed is keyed by the city count after founding: with 2 cities the key
			// 3 is looked up, and a missing key blocks founding just like too little culture.
			if (!GameState.cultureCityCounts.ContainsKey(GameState.currentUser.cityList.Count + 1) || GameState.currentUser.culture < (GameState.cultureCityCounts [GameState.currentUser.cityList.Count + 1]))
			{
				cultureCount.color = CommonHelper.convertColor (255, 000, 000);
				canBuild = false;
			} 
			else 
			{
				cultureCount.color = CommonHelper.convertColor (018, 122, 032);
			}
		}
		
		private void CheckValid ()
		{			
			towerLVL.text = GameState.currentCity.mainBuilding.buildingLevel + " " + TextConstants.LVL();
			
			// Last() takes the final key in cultureCityCounts enumeration order as the city limit;
			// reaching it blocks founding without changing any label color.
			if (GameState.currentUser.cityList.Count >= GameState.cultureCityCounts.Last().Key) 
			{
				canBuild = false;
			}

			// With no troop entry keyed 10 the settlers label shows 0 and founding is blocked.
			if (!GameState.currentCity.troops.ContainsKey(10)) 
			{
				settlersCount.text = 0 + "";
				settlersCount.color = CommonHelper.convertColor (255, 000, 000);
				canBuild = false;
			}
			else 
			{
				settlersCount.text = TextConstants.HAVE2 () + " " + GameState.currentCity.troops [10].count;
				settlersCount.color = CommonHelper.convertColor (018, 122, 032);

				// At least 3 are needed: a count of 2 is first written in green, then recolored
				// red here and blocks founding.
				if(GameState.currentCity.troops[10].count < 3)
				{
					settlersCount.color = CommonHelper.convertColor (255, 000, 000);
					canBuild = false;
				}
			}
			
			// minLevel counts the slots the main building level unlocks, currLevel counts the
			// slots already holding a value other than -1.
			int minLevel = 0;
			int currLevel = 0;
			
			// Если уровень Кремля >= 15, то доступен 2-й слот
			if (GameState.currentCity.mainBuilding.buildingLevel >= 15)
			{
				minLevel ++;
			}
			
			// Если уровень Кремля >= 20, то доступен 3-й слот
			if (GameState.currentCity.mainBuilding.buildingLevel >= 20)
			{
				minLevel ++;
			}
			
			if (GameState.currentCity.slot1 != -1)
			{
				currLevel ++;
			}
			if (GameState.currentCity.slot2 != -1)
			{
				currLevel ++;
			}
			
			string currentSlotLevel = "(" + currLevel + "/" + minLevel + ").";
			
			// Founding needs a free unlocked slot. Example: level 17 gives minLevel 1; with slot1
			// set and slot2 at -1, currLevel is 1, so "(1/1)." is shown and founding is blocked.
			// At level 22 the same slots give "(1/2)." and pass.
			if (currLevel >= minLevel)
			{
				this.haveCity.text = string.Format(TextConstants.MAXIMUM_NUMBERS_OF_PROVINCE(), GameState.currentCity.name) + " " + currentSlotLevel;
				this.haveCity.color = CommonHelper.convertColor(255, 000, 000);
				this.towerLVL.color = CommonHelper.convertColor(255, 000, 000);
				canBuild = false;
				
			}
			else
			{
				haveCity.text = string.Format(TextConstants.ITS_ALREADY_BASED_FROM(), GameState.currentCity.name) + " " + currentSlotLevel;
				haveCity.color = CommonHelper.convertColor(018, 122, 032);
				towerLVL.color = CommonHelper.convertColor(018, 122, 032);
			}
		}
	}
}
