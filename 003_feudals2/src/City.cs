/*
 * Holds one city's client-side state: resources, storage limits, production rates, rooms, queues
 * and pending events. It is filled from server JSON by the JSONObject constructor, and
 * updateResources later applies partial resource updates to it. Stored amounts are not ticked over
 * time. Each read extrapolates from the last server snapshot (store at resourcesTimestamp) using
 * the per-hour rates in resProductivity, and clamps the result against maxStore. Room and research
 * handlers put GameEvents on the shared EventQueue, keep them in per-city dictionaries so they can
 * be removed later, and refresh the bottom viewport's activity counters.
 */
using System;
using System.Collections.Generic;
namespace feudals2
{
	using UnityEngine;
	
	public class City
	{
		/// <summary>
		/// Keys into CommonConstants.items. They select the resource entries that the three Store
		/// instances and the cost dictionaries are indexed by.
		/// </summary>
		private const int BUILDING = 2001;
		private const int WOOD = 2002;
		private const int STONE = 2003;
		private const int IRON = 2004;
		private const int FOOD = 2005;
		private const int ESSENCE = 2006;
		private const int SILVER = 2008;
		private const int GIVEN_ESSENCE = 2016;
		/// <summary>
		/// Keys into CommonConstants.productivityType. They map each "productivity_*" JSON field to
		/// its entry in the productivity dictionary.
		/// </summary>
		private const int BUILDING_PRODUCTIVITY = 5;
		private const int RESEARCH_PRODUCTIVITY = 6;
		private const int SCIENCE_PRODUCTIVITY = 7;
		private const int INFANTRY_PRODUCTIVITY = 21;
		private const int CAVALARY_PRODUCTIVITY = 22;
		private const int MAGE_PRODUCTIVITY = 23;
		private const int SIEGE_PRODUCTIVITY = 24;
		private const int ARCHER_PRODUCTIVITY = 25;
		private const int HERO_PRODUCTIVITY = 30;
		private const int RELIGIOUS_PRODUCTIVITY = 31;
		private const int COOLDOWN_PRODUCTIVITY = 32;
		private const int UNIONSCIENCE_PRODUCTIVITY = 33;
		private const int UNIONACTIVE_PRODUCTIVITY = 34;
		private const int TRAP_PRODUCTIVITY = 36;
		/// <summary>
		/// Building type and placement codes compared against baseObject.type, or passed to
		/// AddableMapObject when a room is placed on the castle tile.
		/// </summary>
		private const int CASTLE_BUILDING_TYPE = 19;
		private const int ROOM_PLACEMENT_CODE = 2;
		private const int EMPTY_ROOM_TYPE = 0;
		private const int ARMY_LIMIT_BUILDING_TYPE = 8;
		private const int CARRIAGE_BUILDING_TYPE = 11;
		/// <summary>
		/// Building state values shared by ObjectPosition.state and Room.state. MaxCarriages counts
		/// a READY building at its full level and an UPGRADING one at one level less.
		/// </summary>
		private const int BUILDING_STATE_READY = 0;
		private const int BUILDING_STATE_BUILDING = 1;
		private const int BUILDING_STATE_UPGRADING = 6;
		/// <summary>
		/// Carriage capacity before passive buffs; CarriageCapacity scales it by (1 + buff).
		/// </summary>
		private const float BASE_CARRIAGE_CAPACITY = 10000f;
		
		public ObjectPosition university = null;
		public ObjectPosition mainBuilding = null;
		public ObjectPosition warAcademy = null;
		public ObjectPosition mintHouse = null;
		public ObjectPosition houseOfShadow = null;
		/// <summary>
		/// Left at 0 by the JSON constructor; nothing in this class reads it.
		/// </summary>
		public float mintCoef = 0;
		public int id;
		public int userId = 0;
		public string userName;
		public int clanId = 0;
		public string clanName;
		public string name;
		public int population;
		public float upkeep;
		public float maxUpkeep;
		public Vector3 cellCoordinates;
		public Vector3 pixelCoordinates;
		/// <summary>
		/// Pending building jobs; elements are matched by locationId, which is x * 10000 + y of the
		/// building's position.
		/// </summary>
		public List<BuildingQueueElement> buildingQueue = new List<BuildingQueueElement>();
		public List<BuildingQueueElement> buildingDestroyQueue = new List<BuildingQueueElement>();
		public List<BuildingQueueElement> destroyedBuildingQueue = new List<BuildingQueueElement>();
		public List<ObjectPosition> buildings = new List<ObjectPosition>();
		/// <summary>
		/// Amount of each resource as of resourcesTimestamp, not the live amount; read it through
		/// getFloatStoredResourceAtTime to get the value at a given time. All three stores start
		/// with every entry in allResources set to 0.
		/// </summary>
		public readonly Store store = new Store(allResources);
		/// <summary>
		/// Storage caps per resource. The JSON constructor sets essence to int.MaxValue, and the
		/// given-essence cap is derived in the trackedResources loop rather than read directly.
		/// </summary>
		public readonly Store maxStore = new Store(allResources);
		/// <summary>
		/// Per-hour production rates; negative values drain the store. getFloatStoredResourceAtTime
		/// divides them by 3600 to get per-second change.
		/// </summary>
		public readonly Store resProductivity = new Store(allResources);
		public Dictionary<int?, Troop> troops = new Dictionary<int?, Troop>();
		public int slot1 = -1;
		public int slot2 = -1;
		public int religionId = -1;
		public Dictionary<int, int> gems = new Dictionary<int, int>();
		/// <summary>
		/// Filled by the static constructor with false for every resource in allResources.
		/// getFloatStoredResourceAtTime indexes it directly, so any resource passed there must have
		/// an entry.
		/// </summary>
		public static readonly Dictionary<CommonConstants.Items, bool> canBeNegative = new Dictionary<CommonConstants.Items, bool>();
		/// <summary>
		/// Both stay -1 when no room bonus is active; createCityRooms and createCityQueueRoom set
		/// them from bonus_made/bonus_expire or reset them to -1.
		/// </summary>
		public long roomBonusMade = -1;
		public long roomBonusExpire = -1;
		public Dictionary<CommonConstants.ProductivityType, int> productivity = new Dictionary<CommonConstants.ProductivityType, int>();
		public List<PassiveBuff> passiveBonuses = new List<PassiveBuff>();
		/// <summary>
		/// Keyed by room type in createCityRooms and checkRoomExists, but by floor in buildRoom.
		/// </summary>
		public Dictionary<int?, Room> rooms = new Dictionary<int?, Room>();
		public Dictionary<int?, Science> science = new Dictionary<int?, Science>();
		public List<Research> research = new List<Research>();
		public Dictionary<Research, GameEvent> researchEvents = new Dictionary<Research, GameEvent>();
		public Dictionary<int?, SettlersMovementEvent> settlerEvents = new Dictionary<int?, SettlersMovementEvent>();
		/// <summary>
		/// Each room's pending build event, so clearRoomEvents can remove it from the EventQueue
		/// and checkRoomExists can find it by roomId.
		/// </summary>
		public Dictionary<Room, GameEvent> roomEvents = new Dictionary<Room, GameEvent>();
		public Dictionary<Science, GameEvent> scienceEvents = new Dictionary<Science, GameEvent>();
		/// <summary>
		/// Keyed by the producing building's object id; setEmptyUnitQueueWithoutUpdates resolves
		/// these keys through VisibleMap.
		/// </summary>
		public Dictionary<int?, List<UnitProduction>> unitProductionQueue = new Dictionary<int?, List<UnitProduction>>();
		public Dictionary<int, Troop> HospitalTroops = new Dictionary<int, Troop>();
		/// <summary>
		/// Approval as of resourcesTimestamp, together with its cap and its per-second growth; the
		/// Approval property combines the three.
		/// </summary>
		private float approval;
		private float approval_max;
		private float approval_prod;
		/// <summary>
		/// Server time in seconds at which store, approval and the other snapshot values were
		/// valid; every extrapolation measures elapsed time from it.
		/// </summary>
		public long resourcesTimestamp;
		public int carriage;
		public int carriageMax;
		public float cultureProductivity;
		public float realProduction;
		public int templeLevel;
		public int state;
		public int zombieLevel;
		public float rating;
		public bool attackFlag;
		public int resourceMapId;
		public int cityLevel;
		public bool isCapital;
		public long lastCaptureTime;
		public RoomBonusDayRemain roomBonusRemainEvent;
		public bool atkFlag;
		public Field extField;
		public CityHero hero;
		public int maxArmyUnits;
		public City()
		{
		}
		
		/// <summary>
		/// Name is trimmed and transliterated; owner and clan fields keep their defaults (0 and
		/// null).
		/// </summary>
		public City(int id, string name, Vector3 cellCoordinates, bool atkFlag, int population)
		{
			this.id = id;
			this.name = CommonHelper.translitString(name.Trim());
			this.cellCoordinates = cellCoordinates;
			this.atkFlag = atkFlag;
			this.population = population;
		}
		
		/// <summary>
		/// Maps the integer flag to bool; only 1 gives true, every other value gives false.
		/// </summary>
		public City(int id, string name, Vector3 cellCoordinates, int atkFlag, int population):this(id, name, cellCoordinates, atkFlag == 1 ? true : false, population)
		{
		}
		
		/// <summary>
		/// Only the city name is trimmed; the user and clan names are transliterated as given.
		/// </summary>
		public City(int id, string name, Vector3 cellCoordinates, int user_id, string user_name, int clan_id, string clan_name)
		{
			this.id = id;
			this.name = CommonHelper.translitString(name.Trim());
			this.cellCoordinates = cellCoordinates;
			userId = user_id;
			userName = CommonHelper.translitString(user_name);
			clanId = clan_id;
			clanName = CommonHelper.translitString(clan_name);
		}
		
		/// <summary>
		/// Every JSON key is optional; a missing or null key leaves the field at its default. After
		/// the fields are read, the derived given-essence values are computed and every store entry
		/// is normalised at resourcesTimestamp.
		/// </summary>
		public City(JSONObject jsonCity)
		{
			if (!jsonCity.isNull("id"))
			{
				id = jsonCity.getInt("id");
			}
			if (!jsonCity.isNull("user_id"))
			{
				userId = jsonCity.getInt("user_id");
			}
			if (!jsonCity.isNull("name"))
			{
				name = CommonHelper.translitString(jsonCity.getString("name").Trim());
			}
			if (!jsonCity.isNull("level"))
			{
				cityLevel = jsonCity.getInt("level");
			}
			if (!jsonCity.isNull("is_capital"))
			{
				isCapital = (jsonCity.getInt("is_capital") == 1 ? true : false);
			}
			if (!jsonCity.isNull("population"))
			{
				population = jsonCity.getInt("population");
			}
			if (!jsonCity.isNull("upkeep"))
			{
				upkeep = (float) jsonCity.getDouble("upkeep");
			}
			if (!jsonCity.isNull("upkeep_max"))
			{
				maxUpkeep = (float) jsonCity.getDouble("upkeep_max");
			}
			if (!jsonCity.isNull("resource_map_id"))
			{
				resourceMapId = jsonCity.getInt("resource_map_id");
			}
			// A packed coordinate splits into quotient and remainder by 10000; for example 1230045
			// gives y = 123 and x = 45.
			cellCoordinates = new Vector3(0, 0);
			if (!jsonCity.isNull("cell_coordinates"))
			{
				int coords = jsonCity.getInt("cell_coordinates");
				cellCoordinates = new Vector3()
				{
					y = coords / 10000,
					x = coords % 10000
				};
			}
			// The building references are reset here; buildings is given a fresh empty list later
			// on, so this city starts with no buildings.
			pixelCoordinates = CommonConstants.nullVector;
			buildings = null;
			university = null;
			mainBuilding = null;
			warAcademy = null;
			houseOfShadow = null;
			mintHouse = null;
			mintCoef = 0;
			// Fractional stock values are rounded away from zero, so 10.5 becomes 11 and -10.5
			// becomes -11. Essence values arrive as integers and are not rounded.
			if (!jsonCity.isNull("store_wood"))
			{
				this.store.set(CommonConstants.items[WOOD], (int) Math.Round(jsonCity.getFloat("store_wood"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_stone"))
			{
				this.store.set(CommonConstants.items[STONE], (int) Math.Round(jsonCity.getFloat("store_stone"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_iron"))
			{
				this.store.set(CommonConstants.items[IRON], (int) Math.Round(jsonCity.getFloat("store_iron"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_food"))
			{
				this.store.set(CommonConstants.items[FOOD], (int) Math.Round(jsonCity.getFloat("store_food"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_silver"))
			{
				this.store.set(CommonConstants.items[SILVER], (int) Math.Round(jsonCity.getFloat("store_silver"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("essence"))
			{
				this.store.set(CommonConstants.items[ESSENCE], jsonCity.getInt("essence"));
			}
			if (!jsonCity.isNull("given_essence"))
			{
				this.store.set(CommonConstants.items[GIVEN_ESSENCE], jsonCity.getInt("given_essence"));
			}
			if (!jsonCity.isNull("max_wood"))
			{
				this.maxStore.set(CommonConstants.items[WOOD], jsonCity.getInt("max_wood"));
			}
			if (!jsonCity.isNull("max_stone"))
			{
				this.maxStore.set(CommonConstants.items[STONE], jsonCity.getInt("max_stone"));
			}
			if (!jsonCity.isNull("max_iron"))
			{
				this.maxStore.set(CommonConstants.items[IRON], jsonCity.getInt("max_iron"));
			}
			if (!jsonCity.isNull("max_food"))
			{
				this.maxStore.set(CommonConstants.items[FOOD], jsonCity.getInt("max_food"));
			}
			if (!jsonCity.isNull("max_silver"))
			{
				this.maxStore.set(CommonConstants.items[SILVER], jsonCity.getInt("max_silver"));
			}
			if (!jsonCity.isNull("productivity_wood"))
			{
				this.resProductivity.set(CommonConstants.items[WOOD], jsonCity.getInt("productivity_wood"));
			}
			if (!jsonCity.isNull("productivity_stone"))
			{
				this.resProductivity.set(CommonConstants.items[STONE], jsonCity.getInt("productivity_stone"));
			}
			if (!jsonCity.isNull("productivity_iron"))
			{
				this.resProductivity.set(CommonConstants.items[IRON], jsonCity.getInt("productivity_iron"));
			}
			if (!jsonCity.isNull("productivity_food"))
			{
				this.resProductivity.set(CommonConstants.items[FOOD], jsonCity.getInt("productivity_food"));
			}
			if (!jsonCity.isNull("productivity_silver"))
			{
				this.resProductivity.set(CommonConstants.items[SILVER], jsonCity.getInt("productivity_silver"));
			}
			if (!jsonCity.isNull("productivity_essence"))
			{
				this.resProductivity.set(CommonConstants.items[ESSENCE], jsonCity.getInt("productivity_essence"));
			}
			if (!jsonCity.isNull("approval"))
			{
				approval = (float) jsonCity.getDouble("approval");
			}
			if (!jsonCity.isNull("approval_max"))
			{
				approval_max = (float) jsonCity.getDouble("approval_max");
			}
			if (!jsonCity.isNull("approval_prod"))
			{
				approval_prod = (float) jsonCity.getDouble("approval_prod");
			}
			if (!jsonCity.isNull("resources_timestamp"))
			{
				resourcesTimestamp = (int) jsonCity.getDouble("resources_timestamp");
			}
			if (!jsonCity.isNull("carriage_count"))
			{
				carriage = jsonCity.getInt("carriage_count");
			}
			if (!jsonCity.isNull("carriage_max"))
			{
				carriageMax = jsonCity.getInt("carriage_max");
			}
			if (!jsonCity.isNull("culture_productivity"))
			{
				cultureProductivity = jsonCity.getInt("culture_productivity");
			}
			if (!jsonCity.isNull("real_population"))
			{
				realProduction = jsonCity.getInt("real_population");
			}
			if (!jsonCity.isNull("slot1"))
			{
				slot1 = jsonCity.getInt("slot1");
			}
			if (!jsonCity.isNull("slot2"))
			{
				slot2 = jsonCity.getInt("slot2");
			}
			if (!jsonCity.isNull("temple_level"))
			{
				templeLevel = jsonCity.getInt("temple_level");
			}
			if (!jsonCity.isNull("religion"))
			{
				religionId = jsonCity.getInt("religion");
			}
			if (!jsonCity.isNull("state"))
			{
				state = jsonCity.getInt("state");
			}
			if (!jsonCity.isNull("zombie_level"))
			{
				zombieLevel = jsonCity.getInt("zombie_level");
			}
			if (!jsonCity.isNull("rating"))
			{
				rating = (float) jsonCity.getDouble("rating");
			}
			if (!jsonCity.isNull("atk_flag"))
			{
				attackFlag = (jsonCity.getInt("atk_flag") == 1);
			}
			// Built as a new dictionary so that the Add calls below cannot collide with existing
			// keys.
			productivity = new Dictionary<CommonConstants.ProductivityType, int>();
			if (!jsonCity.isNull("productivity_building"))
			{
				productivity.Add(CommonConstants.productivityType[BUILDING_PRODUCTIVITY], jsonCity.getInt("productivity_building"));
			}
			if (!jsonCity.isNull("productivity_research"))
			{
				productivity.Add(CommonConstants.productivityType[RESEARCH_PRODUCTIVITY], jsonCity.getInt("productivity_research"));
			}
			if (!jsonCity.isNull("productivity_science"))
			{
				productivity.Add(CommonConstants.productivityType[SCIENCE_PRODUCTIVITY], jsonCity.getInt("productivity_science"));
			}
			if (!jsonCity.isNull("productivity_infantry"))
			{
				productivity.Add(CommonConstants.productivityType[INFANTRY_PRODUCTIVITY], jsonCity.getInt("productivity_infantry"));
			}
			if (!jsonCity.isNull("productivity_cavalary"))
			{
				productivity.Add(CommonConstants.productivityType[CAVALARY_PRODUCTIVITY], jsonCity.getInt("productivity_cavalary"));
			}
			if (!jsonCity.isNull("productivity_mage"))
			{
				productivity.Add(CommonConstants.productivityType[MAGE_PRODUCTIVITY], jsonCity.getInt("productivity_mage"));
			}
			if (!jsonCity.isNull("productivity_archer"))
			{
				productivity.Add(CommonConstants.productivityType[ARCHER_PRODUCTIVITY], jsonCity.getInt("productivity_archer"));
			}
			if (!jsonCity.isNull("productivity_siege"))
			{
				productivity.Add(CommonConstants.productivityType[SIEGE_PRODUCTIVITY], jsonCity.getInt("productivity_siege"));
			}
			if (!jsonCity.isNull("productivity_hero"))
			{
				productivity.Add(CommonConstants.productivityType[HERO_PRODUCTIVITY], jsonCity.getInt("productivity_hero"));
			}
			if (!jsonCity.isNull("productivity_religious_hero"))
			{
				productivity.Add(CommonConstants.productivityType[RELIGIOUS_PRODUCTIVITY], jsonCity.getInt("productivity_religious_hero"));
			}
			if (!jsonCity.isNull("productivity_cooldown"))
			{
				productivity.Add(CommonConstants.productivityType[COOLDOWN_PRODUCTIVITY], jsonCity.getInt("productivity_cooldown"));
			}
			if (!jsonCity.isNull("productivity_unionscience"))
			{
				productivity.Add(CommonConstants.productivityType[UNIONSCIENCE_PRODUCTIVITY], jsonCity.getInt("productivity_unionscience"));
			}
			if (!jsonCity.isNull("productivity_unionactive"))
			{
				productivity.Add(CommonConstants.productivityType[UNIONACTIVE_PRODUCTIVITY], jsonCity.getInt("productivity_unionactive"));
			}
			if (!jsonCity.isNull("productivity_trap"))
			{
				productivity.Add(CommonConstants.productivityType[TRAP_PRODUCTIVITY], jsonCity.getInt("productivity_trap"));
			}
			if (!jsonCity.isNull("gems_json"))
			{
				string gemsJson = jsonCity.getStringWithoutEscapes("gems_json");
				JSONObject json = new JSONObject(gemsJson);
				gems.Clear();
				// Gives every gem known to Gem.gems an entry, with count 0 when the JSON does not
				// list its id, so lookups by any known gem id succeed afterwards.
				foreach (Gem gem in Gem.gems.Values)
				{
					if (json.has(gem.id.ToString()))
					{
						gems.Add(gem.id, json.getInt(gem.id.ToString()));
					}
					else
					{
						gems.Add(gem.id, 0);
					}
				}
			}
			// Checked with has rather than isNull, unlike the other keys in this constructor.
			if (jsonCity.has("last_capture_time"))
			{
				lastCaptureTime = jsonCity.getLong("last_capture_time");
			}
			buildings = new List<ObjectPosition>();
			// Removes the essence cap, so in getFloatStoredResourceAtTime essence is only floored
			// at 0.
			maxStore.set(CommonConstants.items[ESSENCE], int.MaxValue);
			maxGivenEssenceHard = jsonCity.has("max_given_essence") ? jsonCity.getInt("max_given_essence") : 0;
			// For each tracked pair (essence to given essence), the second resource drains at the
			// rate the first one produces, and its cap is the smaller of the pair's combined stock
			// and max_given_essence. For example, essence 300, given essence 200 and
			// max_given_essence 400 give a cap of min(500, 400) = 400. A missing max_given_essence
			// makes the cap 0.
			foreach (CommonConstants.Items key in trackedResources.Keys)
			{
				CommonConstants.Items value = trackedResources[key];
				resProductivity.set(value, -resProductivity.get(key));
				int max = jsonCity.has("max_given_essence") ? jsonCity.getInt("max_given_essence") : 0;
				int sum = (int) getFloatStoredResourceAtTime(key, resourcesTimestamp) + (int) getFloatStoredResourceAtTime(value, resourcesTimestamp);
				maxStore.set(value, Math.Min(sum, max));
			}
			// Normalises each stored value at the snapshot time. Elapsed time is zero, so a value
			// at or above its cap is kept, and a value below its cap is floored at 0, because no
			// resource can be negative.
			foreach (CommonConstants.Items res in allResources)
			{
				store.set(res, (int) getFloatStoredResourceAtTime(res, resourcesTimestamp));
			}
		}
		/// <summary>
		/// Initialised before any instance exists, so the Store field initialisers above can use
		/// it.
		/// </summary>
		public static readonly CommonConstants.Items[] allResources = new CommonConstants.Items[] {
			CommonConstants.items[WOOD],
			CommonConstants.items[STONE],
			CommonConstants.items[IRON],
			CommonConstants.items[FOOD],
			CommonConstants.items[SILVER],
			CommonConstants.items[ESSENCE],
			CommonConstants.items[GIVEN_ESSENCE]
		};
		
		/// <summary>
		/// Maps a resource to the paired resource whose production mirrors it with opposite sign;
		/// the constructor and updateResources both loop over it.
		/// </summary>
		public static readonly Dictionary<CommonConstants.Items, CommonConstants.Items> trackedResources = new Dictionary<CommonConstants.Items, CommonConstants.Items>()
		{
			{
				CommonConstants.items[ESSENCE],
				CommonConstants.items[GIVEN_ESSENCE]
			}
		};
		
		/// <summary>
		/// Raw max_given_essence from the server; MaxGivenEssenceSoft is the derived cap held in
		/// maxStore.
		/// </summary>
		private int maxGivenEssenceHard;
		
		
		static City()
		{
			canBeNegative.Add(CommonConstants.items[WOOD], false);
			canBeNegative.Add(CommonConstants.items[STONE], false);
			canBeNegative.Add(CommonConstants.items[IRON], false);
			canBeNegative.Add(CommonConstants.items[FOOD], false);
			canBeNegative.Add(CommonConstants.items[SILVER], false);
			canBeNegative.Add(CommonConstants.items[ESSENCE], false);
			canBeNegative.Add(CommonConstants.items[GIVEN_ESSENCE], false);
		}
		
		
		/// <summary>
		/// Looks only at GameState.currentCity, not at this instance. When several queued elements
		/// share the location, the last one wins; null if none matches.
		/// </summary>
		public static City.BuildingQueueElement inQueue(int positionX, int positionY)
		{
			City.BuildingQueueElement result = null;
			foreach (City.BuildingQueueElement el in GameState.currentCity.buildingQueue)
			{
				if (City.getLocationIdByCoords(positionX, positionY) == el.locationId)
				{
					result = el;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns the first queued element found at any wall coordinate, in the dictionary's
		/// enumeration order, or null.
		/// </summary>
		public static City.BuildingQueueElement wallInQueue()
		{
			foreach (KeyValuePair<string, UnityEngine.Vector3> w in GameState.wallCoords)
			{
				City.BuildingQueueElement result = City.inQueue((int) w.Value.x, (int) w.Value.y);
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Resolves each queued element's location to a building and compares that building's id.
		/// Every queued location is expected to resolve to an entry in buildings.
		/// </summary>
		public virtual City.BuildingQueueElement getBuildingFromBuildingQueue(int buildingId)
		{
			foreach (City.BuildingQueueElement el in buildingQueue)
			{
				if (getBuildingByBuildingLocation(el.locationId).id == buildingId)
				{
					return el;
				}
			}
			return null;
		}
		
		public virtual City.BuildingQueueElement getBuildingFromBuildingQueueByLocationId(int locationId)
		{
			foreach (City.BuildingQueueElement el in buildingQueue)
			{
				if (el.locationId == locationId)
				{
					return el;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Sums wood, stone, iron and food, treating absent keys as 0; silver and the other items
		/// are ignored. A null dictionary gives 0.
		/// </summary>
		public static int calculateTakableResourceQuantity(IDictionary<CommonConstants.Items, int> resources)
		{
			if (resources == null)
			{
				return 0;
			}
			return (resources.ContainsKey(CommonConstants.items[WOOD]) ? resources[CommonConstants.items[WOOD]] : 0) + (resources.ContainsKey(CommonConstants.items[STONE]) ? resources[CommonConstants.items[STONE]] : 0) + (resources.ContainsKey(CommonConstants.items[IRON]) ? resources[CommonConstants.items[IRON]] : 0) + (resources.ContainsKey(CommonConstants.items[FOOD]) ? resources[CommonConstants.items[FOOD]] : 0);
		}
		
		/// <summary>
		/// Extrapolates linearly and caps the result; for example approval 50, growth 0.01 per
		/// second and 1000 seconds elapsed give 60, unless approval_max is lower.
		/// </summary>
		public virtual float Approval
		{
			get
			{
				return (float) System.Math.Min(approval + approval_prod * (ServerTimer.CurrentServerTimeInSecond - resourcesTimestamp), approval_max);
			}
			
		}
		
		/// <summary>
		/// True only when both timestamps were set from the server; no expiry time is compared
		/// here.
		/// </summary>
		public virtual bool roomBonusActive()
		{
			if (roomBonusMade != -1 && roomBonusExpire != -1)
			{
				return true;
			}
			return false;
		}
		public virtual long CellCoordsInt
		{
			get
			{
				return CommonHelper.pointToCoords(cellCoordinates);
			}
			
		}
		public virtual int StoredStone
		{
			get
			{
				return getStoredResource(CommonConstants.items[STONE]);
			}
			
		}
		
		public virtual int StoredFood
		{
			get
			{
				return getStoredResource(CommonConstants.items[FOOD]);
			}
			
		}
		
		public virtual int StoredWood
		{
			get
			{
				return getStoredResource(CommonConstants.items[WOOD]);
			}
			
		}
		
		public virtual int StoredIron
		{
			get
			{
				return getStoredResource(CommonConstants.items[IRON]);
			}
			
		}
		
		public virtual int StoredSilver
		{
			get
			{
				return getStoredResource(CommonConstants.items[SILVER]);
			}
			
		}
		
		/// <summary>
		/// Flattens the per-building queues into one new list, so changing it does not change
		/// unitProductionQueue; the UnitProductionQueue property returns the same result.
		/// </summary>
		public List<UnitProduction> getUnitProductionQueue()
		{
			List<UnitProduction> prods = new List<UnitProduction>();
			foreach (List<UnitProduction> unitProductions in unitProductionQueue.Values)
			{
				prods.AddRange(unitProductions);
			}
			return prods;
		}
		
		public virtual int StoredEssence
		{
			get
			{
				return getStoredResource(CommonConstants.items[ESSENCE]);
			}
			
		}
		
		public virtual int StoredGivenEssence
		{
			get
			{
				// Reads the stored snapshot directly, without the time extrapolation the other
				// Stored* properties apply.
				return this.store.get(CommonConstants.items[GIVEN_ESSENCE]);
			}
			
		}
		
		/// <summary>
		/// Subtracts from the snapshot value, not from the extrapolated one; no check keeps the
		/// result at or above zero.
		/// </summary>
		public virtual void takeEssence(int essence)
		{
			this.store.add(CommonConstants.items[ESSENCE], -essence);
		}
		
		public virtual int MaxStone
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[STONE]);
			}
			
		}
		
		public virtual int MaxSilver
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[SILVER]);
			}
			
		}
		
		public virtual int MaxFood
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[FOOD]);
			}
			
		}
		
		public virtual int MaxWood
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[WOOD]);
			}
			
		}
		
		public virtual int MaxEssence
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[ESSENCE]);
			}
			
		}
		
		public virtual int MaxGivenEssenceSoft
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[GIVEN_ESSENCE]);
			}
			
		}
		
		public virtual int MaxGivenEssenceHard
		{
			get
			{
				return maxGivenEssenceHard;
			}
			
		}
		
		public virtual int MaxIron
		{
			get
			{
				return this.maxStore.get(CommonConstants.items[IRON]);
			}
			
		}
		
		
		/// <summary>
		/// Live total of the four resources that calculateTakableResourceQuantity counts; silver
		/// and essence are excluded.
		/// </summary>
		public virtual int CitySumRes
		{
			get
			{
				return StoredWood + StoredFood + StoredIron + StoredStone;
			}
			
		}
		
		
		/// <summary>
		/// Truncates toward zero, so 99.9 becomes 99.
		/// </summary>
		public int getStoredResource(CommonConstants.Items res)
		{
			return (int) this.getFloatStoredResource(res);
		}
		
		public virtual float getFloatStoredResource(CommonConstants.Items res)
		{
			return this.getFloatStoredResourceAtTime(res, ServerTimer.CurrentServerTimeInSecond);
		}
		
		/// <summary>
		/// Amount = snapshot + rate/3600 * seconds elapsed. For example, 1000 stored, 3600 per hour
		/// and 600 seconds later give 1600, capped at maxStore. When the snapshot is already at or
		/// over the cap, growth is not applied and the snapshot is returned as is; only a drain
		/// lowers it, floored at 0 for resources that cannot go negative.
		/// </summary>
		public virtual float getFloatStoredResourceAtTime(CommonConstants.Items res, long time)
		{
			float diff = this.resProductivity.get(res) / 3600.0f * (time - resourcesTimestamp) + this.store.get(res);
			if (this.store.get(res) >= this.maxStore.get(res))
			{
				if (diff >= this.store.get(res))
				{
					return this.store.get(res);
				}
				else
				{
					return canBeNegative[res] ? diff : Math.Max(0, diff);
				}
			}
			else
			{
				// if resource can be negative - we cannot limit its level, so only max border will setted
				return canBeNegative[res] ? Math.Min(diff, this.maxStore.get(res)) : Math.Min(Math.Max(0, diff), this.maxStore.get(res));
			}
		}
		
		/// <summary>
		/// Changes the snapshot only; resourcesTimestamp stays the same, so later extrapolation
		/// starts from the new amount.
		/// </summary>
		public virtual void addResource(CommonConstants.Items res, int count)
		{
			this.store.add(res, count);
		}
		
		/// <summary>
		/// Ignored unless city_id matches this city. Only keys present in the JSON overwrite
		/// fields, except productivity, which is cleared and rebuilt so that types missing from
		/// this message disappear. The closing steps repeat the constructor's given-essence
		/// derivation and normalisation.
		/// </summary>
		public virtual void updateResources(JSONObject jsonCity)
		{
			if (jsonCity.isNull("city_id") || id != jsonCity.getInt("city_id"))
			{
				return;
			}
			if (!jsonCity.isNull("approval"))
			{
				approval = (float) jsonCity.getDouble("approval");
			}
			if (!jsonCity.isNull("approval_max"))
			{
				approval_max = (float) jsonCity.getDouble("approval_max");
			}
			if (!jsonCity.isNull("approval_prod"))
			{
				approval_prod = (float) jsonCity.getDouble("approval_prod");
			}
			if (!jsonCity.isNull("store_wood"))
			{
				this.store.set(CommonConstants.items[WOOD], (int) Math.Round(jsonCity.getFloat("store_wood"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_stone"))
			{
				this.store.set(CommonConstants.items[STONE], (int) Math.Round(jsonCity.getFloat("store_stone"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_iron"))
			{
				this.store.set(CommonConstants.items[IRON], (int) Math.Round(jsonCity.getFloat("store_iron"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_food"))
			{
				this.store.set(CommonConstants.items[FOOD], (int) Math.Round(jsonCity.getFloat("store_food"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("store_silver"))
			{
				this.store.set(CommonConstants.items[SILVER], (int) Math.Round(jsonCity.getFloat("store_silver"), MidpointRounding.AwayFromZero));
			}
			if (!jsonCity.isNull("essence"))
			{
				this.store.set(CommonConstants.items[ESSENCE], jsonCity.getInt("essence"));
			}
			if (!jsonCity.isNull("given_essence"))
			{
				this.store.set(CommonConstants.items[GIVEN_ESSENCE], jsonCity.getInt("given_essence"));
			}
			if (!jsonCity.isNull("max_wood"))
			{
				this.maxStore.set(CommonConstants.items[WOOD], jsonCity.getInt("max_wood"));
			}
			if (!jsonCity.isNull("max_stone"))
			{
				this.maxStore.set(CommonConstants.items[STONE], jsonCity.getInt("max_stone"));
			}
			if (!jsonCity.isNull("max_iron"))
			{
				this.maxStore.set(CommonConstants.items[IRON], jsonCity.getInt("max_iron"));
			}
			if (!jsonCity.isNull("max_food"))
			{
				this.maxStore.set(CommonConstants.items[FOOD], jsonCity.getInt("max_food"));
			}
			if (!jsonCity.isNull("max_silver"))
			{
				this.maxStore.set(CommonConstants.items[SILVER], jsonCity.getInt("max_silver"));
			}
			if (!jsonCity.isNull("upkeep"))
			{
				upkeep = (float) jsonCity.getDouble("upkeep");
			}
			if (!jsonCity.isNull("productivity_wood"))
			{
				this.resProductivity.set(CommonConstants.items[WOOD], jsonCity.getInt("productivity_wood"));
			}
			if (!jsonCity.isNull("productivity_stone"))
			{
				this.resProductivity.set(CommonConstants.items[STONE], jsonCity.getInt("productivity_stone"));
			}
			if (!jsonCity.isNull("productivity_iron"))
			{
				this.resProductivity.set(CommonConstants.items[IRON], jsonCity.getInt("productivity_iron"));
			}
			if (!jsonCity.isNull("productivity_food"))
			{
				this.resProductivity.set(CommonConstants.items[FOOD], jsonCity.getInt("productivity_food"));
			}
			if (!jsonCity.isNull("productivity_silver"))
			{
				this.resProductivity.set(CommonConstants.items[SILVER], jsonCity.getInt("productivity_silver"));
			}
			if (!jsonCity.isNull("productivity_essence"))
			{
				this.resProductivity.set(CommonConstants.items[ESSENCE], jsonCity.getInt("productivity_essence"));
			}
			if (!jsonCity.isNull("resources_timestamp"))
			{
				resourcesTimestamp = (int) jsonCity.getDouble("resources_timestamp");
			}
			if (!jsonCity.isNull("money"))
			{
				// Writes to the shared current user, not to this city.
				GameState.currentUser.Money = jsonCity.getInt("money");
			}
			if (!jsonCity.isNull("gems"))
			{
				string strGem = jsonCity.getString("gems");
				JSONObject jsonGem = new JSONObject(strGem);
				// Only gem ids 1 to 5 are refreshed, each defaulting to 0 when absent; entries for
				// other ids stay as they were.
				this.gems[1] = jsonGem.has("1") ? jsonGem.getInt("1") : 0;
				this.gems[2] = jsonGem.has("2") ? jsonGem.getInt("2") : 0;
				this.gems[3] = jsonGem.has("3") ? jsonGem.getInt("3") : 0;
				this.gems[4] = jsonGem.has("4") ? jsonGem.getInt("4") : 0;
				this.gems[5] = jsonGem.has("5") ? jsonGem.getInt("5") : 0;
			}
			this.productivity.Clear();
			if (!jsonCity.isNull("productivity_building"))
			{
				this.productivity.Add(CommonConstants.productivityType[BUILDING_PRODUCTIVITY], jsonCity.getInt("productivity_building"));
			}
			if (!jsonCity.isNull("productivity_research"))
			{
				this.productivity.Add(CommonConstants.productivityType[RESEARCH_PRODUCTIVITY], jsonCity.getInt("productivity_research"));
			}
			if (!jsonCity.isNull("productivity_science"))
			{
				this.productivity.Add(CommonConstants.productivityType[SCIENCE_PRODUCTIVITY], jsonCity.getInt("productivity_science"));
			}
			if (!jsonCity.isNull("productivity_infantry"))
			{
				this.productivity.Add(CommonConstants.productivityType[INFANTRY_PRODUCTIVITY], jsonCity.getInt("productivity_infantry"));
			}
			if (!jsonCity.isNull("productivity_cavalary"))
			{
				this.productivity.Add(CommonConstants.productivityType[CAVALARY_PRODUCTIVITY], jsonCity.getInt("productivity_cavalary"));
			}
			if (!jsonCity.isNull("productivity_mage"))
			{
				this.productivity.Add(CommonConstants.productivityType[MAGE_PRODUCTIVITY], jsonCity.getInt("productivity_mage"));
			}
			if (!jsonCity.isNull("productivity_archer"))
			{
				this.productivity.Add(CommonConstants.productivityType[ARCHER_PRODUCTIVITY], jsonCity.getInt("productivity_archer"));
			}
			if (!jsonCity.isNull("productivity_siege"))
			{
				this.productivity.Add(CommonConstants.productivityType[SIEGE_PRODUCTIVITY], jsonCity.getInt("productivity_siege"));
			}
			if (!jsonCity.isNull("productivity_hero"))
			{
				this.productivity.Add(CommonConstants.productivityType[HERO_PRODUCTIVITY], jsonCity.getInt("productivity_hero"));
			}
			if (!jsonCity.isNull("productivity_religious_hero"))
			{
				this.productivity.Add(CommonConstants.productivityType[RELIGIOUS_PRODUCTIVITY], jsonCity.getInt("productivity_religious_hero"));
			}
			if (!jsonCity.isNull("productivity_cooldown"))
			{
				this.productivity.Add(CommonConstants.productivityType[COOLDOWN_PRODUCTIVITY], jsonCity.getInt("productivity_cooldown"));
			}
			if (!jsonCity.isNull("productivity_unionscience"))
			{
				this.productivity.Add(CommonConstants.productivityType[UNIONSCIENCE_PRODUCTIVITY], jsonCity.getInt("productivity_unionscience"));
			}
			if (!jsonCity.isNull("productivity_unionactive"))
			{
				this.productivity.Add(CommonConstants.productivityType[UNIONACTIVE_PRODUCTIVITY], jsonCity.getInt("productivity_unionactive"));
			}
			if (!jsonCity.isNull("productivity_trap"))
			{
				this.productivity.Add(CommonConstants.productivityType[TRAP_PRODUCTIVITY], jsonCity.getInt("productivity_trap"));
			}
			this.maxGivenEssenceHard = jsonCity.has("max_given_essence") ? jsonCity.getInt("max_given_essence") : 0;
			foreach (CommonConstants.Items key in trackedResources.Keys)
			{
				CommonConstants.Items value = trackedResources[key];
				resProductivity.set(value, -resProductivity.get(key));
				int max = jsonCity.has("max_given_essence") ? jsonCity.getInt("max_given_essence") : 0;
				int sum = (int) getFloatStoredResourceAtTime(key, resourcesTimestamp) + (int) getFloatStoredResourceAtTime(value, resourcesTimestamp);
				maxStore.set(value, Math.Min(sum, max));
			}
			// Must run after resourcesTimestamp and the caps are updated, because normalisation
			// uses both.
			foreach (CommonConstants.Items res in allResources)
			{
				store.set(res, (int) getFloatStoredResourceAtTime(res, resourcesTimestamp));
			}
		}
		
		/// <summary>
		/// Splits with x as the quotient and y as the remainder; for example 120034 gives x = 12
		/// and y = 34.
		/// </summary>
		public static Vector3 parseCoordinates(int intCoord)
		{
			return new Vector3()
			{
				x = intCoord / 10000,
				y = intCoord % 10000
			};
		}
		
		/// <summary>
		/// Inverse of parseCoordinates: x = 12, y = 34 gives 120034. Components are truncated to
		/// int before packing.
		/// </summary>
		public static int createLocationIdByCoords(Vector3 coords)
		{
			int result = (int) coords.x * 10000 + (int) coords.y;
			return result;
		}
		
		public static int getLocationIdByCoords(float coordX, float coordY)
		{
			int result = (int) coordX * 10000 + (int) coordY;
			return result;
		}
		
		/// <summary>
		/// Builds a cost table from the science's five cost fields and checks it through the
		/// dictionary overload.
		/// </summary>
		public virtual bool resourceEnough(Science science)
		{
			Dictionary<CommonConstants.Items, int> cost = new Dictionary<CommonConstants.Items, int>();
			cost.Add(CommonConstants.items[FOOD], science.costFood);
			cost.Add(CommonConstants.items[WOOD], science.costWood);
			cost.Add(CommonConstants.items[STONE], science.costStone);
			cost.Add(CommonConstants.items[IRON], science.costIron);
			cost.Add(CommonConstants.items[SILVER], science.costSilver);
			return resourceEnough(cost);
		}
		
		public virtual bool resourceEnough(Room room)
		{
			return resourceEnough(room.cost);
		}
		
		public virtual bool resourceEnough(Research research)
		{
			UnitUpgradeCost cost = research.getUpgradeCost();
			return resourceEnough(cost.cost);
		}
		
		public virtual bool resourceEnough(BuildingInfo buildingInfo)
		{
			return resourceEnough(buildingInfo.Cost);
		}
		
		/// <summary>
		/// Every entry except the BUILDING key must be covered by the live stored amount. A single
		/// shortfall makes the result false, though every remaining entry is still checked.
		/// </summary>
		public virtual bool resourceEnough(Dictionary<CommonConstants.Items, int> cost)
		{
			bool enough = true;
			foreach (CommonConstants.Items res in cost.Keys)
			{
				if (res != CommonConstants.items[BUILDING])
				{
					enough = enough && this.resourceEnough(res, cost[res]);
				}
			}
			return enough;
		}
		
		/// <summary>
		/// A count of zero or less always passes; a null count always fails.
		/// </summary>
		public virtual bool resourceEnough(CommonConstants.Items resource, int? count)
		{
			if (count != null && count.Value <= 0)
			{
				return true;
			}
			return count != null && this.getStoredResource(resource) >= count.Value;
		}
		
		public virtual ObjectPosition getBuildingByCityBuildingId(int id)
		{
			foreach (ObjectPosition building in this.buildings)
			{
				if (building.id == id)
				{
					return building;
				}
			}
			return null;
		}
		
		public virtual List<UnitProduction> UnitProductionQueue
		{
			get
			{
				List<UnitProduction> prods = new List<UnitProduction>();
				foreach (List<UnitProduction> unitProductions in unitProductionQueue.Values)
				{
					prods.AddRange(unitProductions);
				}
				return prods;
			}
			
		}
		
		/// <summary>
		/// Clears every building's unit queue and refreshes the recruitment activity counter.
		/// </summary>
		public virtual void setEmptyUnitQueue()
		{
			foreach (int? id in unitProductionQueue.Keys)
			{
				ObjectPosition bldg = VisibleMap.instance().objects.getObjectById(id.Value);
			}
			unitProductionQueue.Clear();
			ViewPortBottom vpb = ((ViewPortBottom) ControlCollection.getInstance().getNamedControl("ViewportBottom"));
			vpb.updateActivitiesCount(React.EnumCityAction.ARMY_RECRUITMENT);
		}
		
		/// <summary>
		/// Clears the unit queues like setEmptyUnitQueue and also returns the map objects whose
		/// queues were cleared; the result is null when nothing was queued.
		/// </summary>
		public virtual List<ObjectPosition> setEmptyUnitQueueWithoutUpdates()
		{
			List<ObjectPosition> result = null;
			foreach (int? id in unitProductionQueue.Keys)
			{
				if (result == null)
				{
					result = new List<ObjectPosition>();
				}
				result.Add(VisibleMap.instance().objects.getObjectById(id.Value));
			}
			unitProductionQueue.Clear();
			ViewPortBottom vpb = ((ViewPortBottom) ControlCollection.getInstance().getNamedControl("ViewportBottom"));
			vpb.updateActivitiesCount(React.EnumCityAction.ARMY_RECRUITMENT);
			return result;
		}
		
		public virtual ObjectPosition getBuildingByBuildingLocation(int location)
		{
			foreach (ObjectPosition building in this.buildings)
			{
				// Same packing as getLocationIdByCoords, computed in float before the cast.
				int buildingLocation = (int) (building.position.x * 10000 + building.position.y);
				if (buildingLocation == location)
				{
					return building;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Charges the price count times; zero or a negative count charges nothing.
		/// </summary>
		public virtual void decrementResources(Dictionary<CommonConstants.Items, int?> price, int count)
		{
			for (int i = 1; i <= count; i++)
			{
				this.decrementResources(price);
			}
		}
		
		/// <summary>
		/// Skips the BUILDING key. Every other value must be non-null, because .Value is read
		/// directly; there is no check against the stored amount.
		/// </summary>
		public virtual void decrementResources(Dictionary<CommonConstants.Items, int?> price)
		{
			foreach (CommonConstants.Items key in price.Keys)
			{
				if (key != CommonConstants.items[BUILDING])
				{
					int? delta = price[key];
					this.store.add(key, -delta.Value);
				}
			}
		}
		
		/// <summary>
		/// Takes each event off the shared EventQueue before forgetting it, so no orphaned research
		/// events keep firing.
		/// </summary>
		public virtual void clearResearchEvents()
		{
			foreach (GameEvent ge in researchEvents.Values)
			{
				EventQueue.instance().Remove(ge);
			}
			researchEvents.Clear();
		}
		
		public virtual void clearRoomEvents()
		{
			foreach (GameEvent ge in roomEvents.Values)
			{
				EventQueue.instance().Remove(ge);
			}
			roomEvents.Clear();
		}
		
		public virtual void clearScienceEvents()
		{
			foreach (GameEvent ge in scienceEvents.Values)
			{
				EventQueue.instance().Remove(ge);
			}
			scienceEvents.Clear();
			ViewPortBottom vpb = ((ViewPortBottom) ControlCollection.getInstance().getNamedControl("ViewportBottom"));
			vpb.updateActivitiesCount(React.EnumCityAction.RESEARCH);
		}
		
		/// <summary>
		/// Removes the event from the queue but keeps the reference; callers replace it right
		/// after.
		/// </summary>
		public virtual void clearRoomBonusRemainEvent()
		{
			if (roomBonusRemainEvent != null)
			{
				EventQueue.instance().Remove(roomBonusRemainEvent);
			}
		}
		
		/// <summary>
		/// An empty floor gets the room both in rooms and as a new map object at the castle. An
		/// occupied floor is replaced only when its room is of the empty type or of the same type
		/// as the new room; otherwise the call does nothing.
		/// </summary>
		public virtual void buildRoom(Room room, int floor)
		{
			Room prevRoom = rooms.ContainsKey(floor) ? rooms[floor] : null;
			if (prevRoom == null)
			{
				MapObject mo = IDrawableObjectCollection.getMapObject(room.binName);
				ObjectPosition castlePos = CommonHelper.getCityBuildingByType(CASTLE_BUILDING_TYPE);
				AddableMapObject amo = new AddableMapObject(mo, castlePos.position, ROOM_PLACEMENT_CODE, false, ROOM_PLACEMENT_CODE);
				VisibleMap.instance().objects.addObjectToAddableObjects(amo);
				rooms.Add(floor, room);
			}
			else
			{
				if (prevRoom.type == EMPTY_ROOM_TYPE)
				{
					rooms[floor] = room;
				}
				else if (prevRoom.type == room.type)
				{
					rooms[floor] = room;
				}
			}
		}
		
		public virtual string LabelStone
		{
			get
			{
				return this.getLabelResource(CommonConstants.items[STONE]);
			}
			
		}
		
		public virtual string LabelFood
		{
			get
			{
				return this.getLabelResource(CommonConstants.items[FOOD]);
			}
			
		}
		
		public virtual string LabelIron
		{
			get
			{
				return this.getLabelResource(CommonConstants.items[IRON]);
			}
			
		}
		
		public virtual string LabelWood
		{
			get
			{
				return this.getLabelResource(CommonConstants.items[WOOD]);
			}
			
		}
		
		
		/// <summary>
		/// Mode 1 gives "stored/rate", with "+" before positive rates; mode 2 gives fill
		/// percentage, for example 250 of 1000 gives 25%. A zero cap reports int.MaxValue percent.
		/// Any other mode returns an empty string.
		/// </summary>
		private string getLabelResource(CommonConstants.Items res)
		{
			string result = string.Empty;
			int stored = this.getStoredResource(res);
			if (GameState.displayResourceType == 1)
			{
				int productivity = this.resProductivity.get(res);
				string ratePlus = string.Empty;
				if (productivity > 0)
				{
					ratePlus = "+";
				}
				result = this.roundThousand(stored) + "/" + ratePlus + this.roundThousand(productivity);
			}
			if (GameState.displayResourceType == 2)
			{
				int procent = 0;
				if (this.maxStore.get(res) != 0)
				{
					procent = 100 * stored / this.maxStore.get(res);
				}
				else
				{
					procent = int.MaxValue;
				}
				result = procent + "%";
			}
			return result;
		}
		
		/// <summary>
		/// Values of 10000 or more in absolute value are shortened: 12345 becomes "12.3K". 9999 is
		/// printed in full.
		/// </summary>
		private string roundThousand(int stored)
		{
			if (stored >= 10000 || stored <= -10000)
			{
				return string.Format("{0:F1}", (float) stored / 1000f) + "K";
			}
			else
			{
				return System.Convert.ToString(stored);
			}
		}
		
		
		/// <summary>
		/// Uses the first building of the army-limit type; its level's specific value is the limit.
		/// Returns 0 when no such building exists.
		/// </summary>
		public virtual int MaxArmyCount
		{
			get
			{
				int count = 0;
				ObjectPosition pos = null;
				foreach (ObjectPosition position in buildings)
				{
					if (position.baseObject.type == ARMY_LIMIT_BUILDING_TYPE)
					{
						pos = position;
						break;
					}
				}
				if (pos != null)
				{
					count = (int) pos.baseObject.buildingInfo[pos.buildingLevel].specific;
				}
				return count;
			}
			
		}
		
		/// <summary>
		/// Counts this city's moving armies and reinforcements across the global GameState
		/// collections, plus each pending settler movement.
		/// </summary>
		public virtual int ArmyMovementCount
		{
			get
			{
				int total = 0;
				foreach (int arkey in GameState.armyMovement.Keys)
				{
					foreach (Army a in GameState.armyMovement[arkey])
					{
						if (a.homeCityId == id)
						{
							total++;
						}
					}
				}
				foreach (Army reinfArmy in GameState.reinforce)
				{
					if (reinfArmy.homeCityId == id)
					{
						total++;
					}
				}
				total += settlerEvents.Count;
				return total;
			}
			
		}
		
		/// <summary>
		/// Another army may be sent only while the count in motion is strictly below the limit.
		/// </summary>
		public virtual bool checkSendArmy()
		{
			return ArmyMovementCount < MaxArmyCount;
		}
		
		/// <summary>
		/// Building levels count as carriages: a ready level-3 building adds 3, an upgrading
		/// level-4 building adds 3. Other states add nothing. The getter also writes the result
		/// into carriageMax.
		/// </summary>
		public virtual int MaxCarriages
		{
			get
			{
				int value = 0;
				foreach (ObjectPosition pos in buildings)
				{
					if (pos.baseObject.type == CARRIAGE_BUILDING_TYPE)
					{
						if (pos.state == BUILDING_STATE_READY)
						{
							value += pos.buildingLevel;
						}
						else if (pos.state == BUILDING_STATE_UPGRADING)
						{
							value += pos.buildingLevel - 1;
						}
					}
				}
				this.carriageMax = value;
				return value;
			}
			
		}
		
		/// <summary>
		/// For every science type with a level-1 entry in GameState.science, picks this city's
		/// highest owned level of that type, or a pending science event of that type if there is
		/// one. Types the city has never researched appear at level 1.
		/// </summary>
		public virtual List<Science> CitySienceList
		{
			get
			{
				IList<Science> result = new List<Science>();
				foreach (int? key in GameState.science.Keys)
				{
					Science tempScience = GameState.science[key];
					// looking for sciences with 1st level (only 'them' can be constructed)
					if (tempScience.level != 1)
					{
						continue;
					}
					int tempType = tempScience.type;
					bool found = false;
					// looking for present building, and find last level
					foreach (Science curScience in this.science.Values)
					{
						if (curScience.type == tempType)
						{
							found = true;
							if (tempScience.level <= curScience.level)
							{
								tempScience = curScience;
							}
						}
					}
					foreach (Science releaseScience in this.scienceEvents.Keys)
					{
						if (releaseScience.type == tempType)
						{
							found = true;
							tempScience = releaseScience;
							break;
						}
					}
					result.Add(tempScience);
				}
				return (List<Science>) result;
			}
			
		}
		
		public virtual float getPassiveBuff(int bonusType)
		{
			return this.getPassiveBuff(bonusType, 0);
		}
		
		/// <summary>
		/// Sums the amounts of every passive buff matching both type and specific; returns 0 when
		/// none match.
		/// </summary>
		public virtual float getPassiveBuff(int bonusType, int specific)
		{
			float result = 0;
			foreach (PassiveBuff pbonus in this.passiveBonuses)
			{
				if (pbonus.bonusType == bonusType && pbonus.specific == specific)
				{
					result += (float) pbonus.bonusAmount;
				}
			}
			return result;
		}
		
		public virtual int CarriageCapacity
		{
			get
			{
				// With a total buff of 0.25 the capacity is 10000 * 1.25 = 12500, truncated to
				// int.
				float passive = this.getPassiveBuff(20);
				int result = (int) (BASE_CARRIAGE_CAPACITY * (1f + passive));
				return result;
			}
			
		}
		
		/// <summary>
		/// Rebuilds the room set only when "mass" is a non-empty array; an absent or empty array
		/// leaves rooms untouched. Each room's existing map object and queued addable are removed
		/// before it is placed again, so reloads do not duplicate it.
		/// </summary>
		public virtual void createCityRooms(JSONObject jso)
		{
			if (!jso.isNull("bonus_made") && !jso.isNull("bonus_expire"))
			{
				roomBonusMade = jso.getLong("bonus_made");
				roomBonusExpire = jso.getLong("bonus_expire");
				this.clearRoomBonusRemainEvent();
				roomBonusRemainEvent = new RoomBonusDayRemain(roomBonusExpire);
				EventQueue.instance().Enqueue(roomBonusRemainEvent);
			}
			else
			{
				roomBonusMade = -1;
				roomBonusExpire = -1;
			}
			if (jso.has("mass"))
			{
				JSONArray qelems = jso.getJSONArray("mass");
				if (qelems.length() > 0)
				{
					this.rooms.Clear();
					// Keeps room placement switched off while the set is being rebuilt; it is
					// switched back on after the loop.
					VisibleMap.instance().objects.canAddRoom = false;
					for (int i = 0; i < qelems.length(); i++)
					{
						JSONObject qsj = qelems.getJSONObject(i);
						int roomId = qsj.getInt("room_id");
						// empty room is sent as 0
						if (roomId != 0)
						{
							Room build = new Room(roomId);
							// extremely important - add rooms with keys; without this rooms will be falling off on reload
							this.rooms.Add(build.type, build);
							MapObject mo = IDrawableObjectCollection.getMapObject(CommonConstants.binAccociateDict[build.binName.Replace(".bin", string.Empty)]);
							ObjectPosition castlePos = VisibleMap.instance().objects.getObjectByName(mo.name);
							if (castlePos != null)
							{
								VisibleMap.instance().objects.remove(castlePos);
							}
							VisibleMap.instance().objects.removeAddableMapObjectFromQueue(mo.name);
							AddableMapObject amo = new AddableMapObject(mo, CommonConstants.CASTLE_BUILDING_TILE_POSITION, ROOM_PLACEMENT_CODE, false, ROOM_PLACEMENT_CODE);
							VisibleMap.instance().objects.addObjectToAddableObjects(amo);
						}
					}
					VisibleMap.instance().objects.canAddRoom = true;
				}
			}
		}
		
		/// <summary>
		/// Replaces all pending room events with the server's queue. A queued entry whose type
		/// already has a room is shown as upgrading; otherwise the room from GameState.rooms is
		/// placed as a new map object in the building state. Each entry gets a fresh BuildRoomEvent
		/// tracked in roomEvents.
		/// </summary>
		public virtual void createCityQueueRoom(JSONObject jso)
		{
			if (!jso.isNull("bonus_made") && !jso.isNull("bonus_expire"))
			{
				roomBonusMade = jso.getLong("bonus_made");
				roomBonusExpire = jso.getLong("bonus_expire");
				this.clearRoomBonusRemainEvent();
				roomBonusRemainEvent = new RoomBonusDayRemain(roomBonusExpire);
				EventQueue.instance().Enqueue(roomBonusRemainEvent);
			}
			else
			{
				roomBonusMade = -1;
				roomBonusExpire = -1;
			}
			if (jso.has("mass"))
			{
				JSONArray qelems = jso.getJSONArray("mass");
				// Cleared before re-adding so that events from an earlier queue snapshot are taken
				// off the EventQueue.
				this.clearRoomEvents();
				if (qelems.length() > 0)
				{
					for (int i = 0; i < qelems.length(); i++)
					{
						JSONObject o = qelems.getJSONObject(i);
						int id = o.getInt("id");
						int roomId = o.isNull("room_id") ? -1 : o.getInt("room_id");
						int cityId = o.isNull("city_id") ? -1 : o.getInt("city_id");
						int sequenceId = o.isNull("sequence_id") ? -1 : o.getInt("sequence_id");
						int type = o.isNull("type") ? -1 : o.getInt("type");
						long startTime = o.isNull("start_time") ? -1 : o.getLong("start_time");
						long buildTime = o.isNull("build_time") ? -1 : o.getLong("build_time");
						string specificJson = o.getString("specific_json");
						Room room = rooms.ContainsKey(type) ? rooms[type] : null;
						if (room != null)
						{
							room.state = BUILDING_STATE_UPGRADING;
							MapObject mo = IDrawableObjectCollection.getMapObject(CommonConstants.binAccociateDict[room.binName.Replace(".bin", string.Empty)]);
							ObjectPosition castlePos = VisibleMap.instance().objects.getObjectByName(mo.name);
							if (castlePos != null)
							{
								castlePos.state = BUILDING_STATE_UPGRADING;
							}
						}
						else
						{
							room = GameState.rooms[roomId];
							room.state = BUILDING_STATE_BUILDING;
							MapObject mo = IDrawableObjectCollection.getMapObject(CommonConstants.binAccociateDict[room.binName.Replace(".bin", string.Empty)]);
							ObjectPosition castlePos = VisibleMap.instance().objects.getObjectByName(mo.name);
							if (castlePos != null)
							{
								VisibleMap.instance().objects.remove(castlePos);
							}
							VisibleMap.instance().objects.removeAddableMapObjectFromQueue(mo.name);
							AddableMapObject amo = new AddableMapObject(mo, CommonConstants.CASTLE_BUILDING_TILE_POSITION, ROOM_PLACEMENT_CODE, false, ROOM_PLACEMENT_CODE);
							amo.state = BUILDING_STATE_BUILDING;
							VisibleMap.instance().objects.addObjectToAddableObjects(amo);
						}
						BuildRoomEvent bureve = new BuildRoomEvent(id, cityId, roomId, sequenceId, type, startTime, buildTime, specificJson);
						EventQueue.instance().Enqueue(bureve);
						// Two entries resolving to the same Room would make this Add throw, so
						// each room can appear at most once in the queue.
						this.roomEvents.Add(room, bureve);
					}
				}
				ViewPortBottom vpb = ((ViewPortBottom) ControlCollection.getInstance().getNamedControl("ViewportBottom"));
				vpb.updateActivitiesCount(React.EnumCityAction.ROOM_BUILD);
			}
		}
		
		/// <summary>
		/// With "made", the room is finished: it is stored under its type, and its event is
		/// dropped, adding a map object only if no room of that type existed before. Without
		/// "made", the matching pending event gets the new queue timing and is enqueued again.
		/// </summary>
		public virtual void checkRoomExists(JSONObject jso)
		{
			if (jso.has("made"))
			{
				int id = jso.getInt("room_id");
				int type = jso.getInt("type");
				long made = jso.getLong("made");
				Room newRoom = new Room(id);
				bool prevBldgExists = this.rooms.ContainsKey(type);
				this.rooms[type] = newRoom;
				VisibleMap.instance().objects.canAddRoom = false;
				foreach (KeyValuePair<Room, GameEvent> roomProd in this.roomEvents)
				{
					if (((BuildRoomEvent) roomProd.Value).roomId == id)
					{
						if (!prevBldgExists)
						{
							MapObject mo = IDrawableObjectCollection.getMapObject(roomProd.Key.binName);
							ObjectPosition castlePos = CommonHelper.getCityBuildingByType(CASTLE_BUILDING_TYPE);
							AddableMapObject amo = new AddableMapObject(mo, castlePos.position, ROOM_PLACEMENT_CODE, false, ROOM_PLACEMENT_CODE);
							VisibleMap.instance().objects.addObjectToAddableObjects(amo);
						}
						this.roomEvents.Remove(roomProd.Key);
						// Leaving the loop right after the removal keeps the dictionary from being
						// enumerated after it has changed.
						break;
					}
				}
				VisibleMap.instance().objects.canAddRoom = true;
			}
			else
			{
				int queueId = jso.getInt("id");
				int roomId = jso.getInt("room_id");
				int type = jso.getInt("type");
				long startTime = jso.getLong("start_time");
				long buildTime = jso.getLong("build_time");
				string specificJson = jso.isNull("specific_json") ? null : jso.getString("specific_json");
				foreach (Room room in this.roomEvents.Keys)
				{
					BuildRoomEvent ev = (BuildRoomEvent) this.roomEvents[room];
					if (ev.roomId == roomId)
					{
						ev.queueId = queueId;
						ev.type = type;
						ev.startTime = startTime;
						ev.buildTime = startTime + buildTime;
						ev.finishTime = System.Math.Abs(buildTime - startTime);
						ev.specificJson = specificJson;
						ev.countTime();
						EventQueue.instance().Enqueue(ev);
					}
				}
			}
			ViewPortBottom vpb = ((ViewPortBottom) ControlCollection.getInstance().getNamedControl("ViewportBottom"));
			vpb.updateActivitiesCount(React.EnumCityAction.ROOM_BUILD);
		}
		
		/// <summary>
		/// Requires every storage cap to hold its required amount and the live total of the four
		/// resources to cover the required total. requiredRes must contain all four keys, since
		/// they are read with the indexer.
		/// </summary>
		public virtual bool enoughForExchange(Dictionary<CommonConstants.Items, int> requiredRes)
		{
			if (this.MaxFood < requiredRes[CommonConstants.items[FOOD]] || this.MaxWood < requiredRes[CommonConstants.items[WOOD]] || this.MaxIron < requiredRes[CommonConstants.items[IRON]] || this.MaxStone < requiredRes[CommonConstants.items[STONE]])
			{
				return false;
			}
			return (CitySumRes >= City.calculateTakableResourceQuantity(requiredRes));
		}
		/// <summary>
		/// Server building-queue entry; locationId uses the same x * 10000 + y packing as
		/// getLocationIdByCoords.
		/// </summary>
		public class BuildingQueueElement
		{
			public int queueId;
			public int locationId;
			public long startTime;
			public long finishTime;
			public int rank;
			public int buildingId;
			public BuildingQueueElement(int queueId, int locationId, long startTime, long finishTime, int rank, int buildingId)
			{
				this.queueId = queueId;
				this.locationId = locationId;
				this.startTime = startTime;
				this.finishTime = finishTime;
				this.rank = rank;
				this.buildingId = buildingId;
			}
		}
		
		/// <summary>
		/// Integer amounts per resource, with an entry for every item passed to the constructor,
		/// each starting at 0.
		/// </summary>
		public class Store
		{
			private readonly Dictionary<CommonConstants.Items, int> store;
			public Store(CommonConstants.Items[] storeItems)
			{
				store = new Dictionary<CommonConstants.Items, int>(storeItems.Length);
				foreach (CommonConstants.Items storeItem in storeItems)
				{
					store.Add(storeItem, 0);
				}
			}
			/// <summary>
			/// A null or unknown item reads as 0 instead of throwing.
			/// </summary>
			public virtual int get(CommonConstants.Items i)
			{
				if ((i != null) && (store.ContainsKey(i)))
				{
					return store[i];
				}
				else
				{
					return 0;
				}
			}
			/// <summary>
			/// Returns the value before the change; the item must already have an entry, because it
			/// is read with the indexer first.
			/// </summary>
			public virtual int add(CommonConstants.Items i, int count)
			{
				int oldVal = store[i];
				if (store.ContainsKey(i))
				{
					store.Remove(i);
				}
				store.Add(i, oldVal + count);
				return oldVal;
			}
			/// <summary>
			/// Overwrites the amount and returns the previous one; like add, the item must already
			/// be present.
			/// </summary>
			public virtual int set(CommonConstants.Items i, int count)
			{
				int oldVal = store[i];
				if (store.ContainsKey(i))
				{
					store.Remove(i);
				}
				store.Add(i, count);
				return oldVal;
			}
		}
	}
	
}
