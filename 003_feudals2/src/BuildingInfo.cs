/*
 * Holds the static data of one building level read from a protobuf record: localized texts,
 * resource and gem costs, and productivity and placement data. The protobuf constructor registers
 * the level in GameState.ServerBuildingList by buildingId, and in the map object named by binName
 * by level. The copy constructor reuses another level's data for a different bin, shares its cost,
 * gem and restriction collections, and registers nothing. isLastLevel and getBuildingTime read
 * GameState, so they need ServerBuildingList filled and, for the latter, a current city.
 */
namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Статическая информация об уровне здания (из DataPack.BuildingInfo) </summary>
	public class BuildingInfo
	{
		public int buildingId;
		public string binName;
		public int level;
		public int buildingType;
		public MapObject buildingObject;

		public string buildingName;
		public string buildingBriefDescription;
		public string buildingFullDescription;
		public string buildingImageName;
		public string buildingImageNameBig;

		/// <summary>
		/// Keys are the Items instances of CommonConstants.items. Items overrides no equality, so
		/// lookups must use those same instances.
		/// </summary>
		public Dictionary<CommonConstants.Items, int> cost = new Dictionary<CommonConstants.Items, int>();
		// id камня -> количество
		public Dictionary<int, int> gems = new Dictionary<int, int>();

		public float productivityAmount;
		public int upkeep;
		public bool forCitadel;
		public int locationType;
		public bool isReligious;
		public int capitalType;
		public int sortType;
		public float specific;
		public float specific2;

		public List<BuildingRestriction> buildingRestriction = new List<BuildingRestriction>();
		public int countRestriction;

		/// <summary>
		/// Из DataPack; регистрирует уровень в GameState.ServerBuildingList и в своём объекте карты (bin) </summary>
		internal BuildingInfo(Com.synelix.proto.InfoBuilding p)
		{
			buildingId = p.BuildingId;
			binName = p.BinName;
			level = p.Level;
			buildingType = p.BuildingType;
			buildingName = LocalizedStrings.getString(p.Name);
			buildingBriefDescription = LocalizedStrings.getString(p.BriefDescription);
			buildingFullDescription = LocalizedStrings.getString(p.FullDescription);
			buildingImageName = p.Image;
			buildingImageNameBig = p.Image + "_big";
			cost.Add(CommonConstants.items[2002], p.CostWood);
			cost.Add(CommonConstants.items[2003], p.CostStone);
			cost.Add(CommonConstants.items[2004], p.CostIron);
			cost.Add(CommonConstants.items[2005], p.CostFood);
			cost.Add(CommonConstants.items[2008], p.CostSilver);
			cost.Add(CommonConstants.items[2001], p.CostGold);
			foreach (Com.synelix.proto.InfoBuildingGem g in p.Gems)
			{
				// The indexer keeps the last amount when a gem type repeats.
				gems[g.GemType] = g.Amount;
			}
			productivityAmount = p.ProductivityAmount;
			upkeep = p.Upkeep;
			forCitadel = p.ForCitadel;
			locationType = p.LocationType;
			isReligious = p.IsReligious;
			capitalType = p.CapitalType;
			sortType = p.SortType;
			specific = p.Specific;
			specific2 = p.Specific2;

			buildingObject = IDrawableObjectCollection.getMapObject(binName);
			// When no map object exists for binName, the level is registered only in
			// ServerBuildingList.
			if (buildingObject != null)
			{
				if (buildingObject.buildingInfo == null)
				{
					buildingObject.buildingInfo = new SortedDictionary<int, BuildingInfo>();
				}
				// Levels are kept sorted by level, and a repeated level replaces the earlier one.
				// The object's type and name are rewritten by each level registered.
				buildingObject.buildingInfo[level] = this;
				buildingObject.type = buildingType;
				buildingObject.buildingName = buildingName;
			}
			// Keyed by buildingId, so a later record with the same id replaces the earlier one.
			GameState.ServerBuildingList[buildingId] = this;
		}

		/// <summary>
		/// Копия уровня для другого bin (участки стены) </summary>
		public BuildingInfo(BuildingInfo b, string binName)
		{
			buildingId = b.buildingId;
			this.binName = binName;
			level = b.level;
			buildingType = b.buildingType;
			buildingName = b.buildingName;
			buildingBriefDescription = b.buildingBriefDescription;
			buildingFullDescription = b.buildingFullDescription;
			buildingImageName = b.buildingImageName;
			buildingImageNameBig = b.buildingImageNameBig;
			// The collections are shared with the source level, so changing one changes both.
			cost = b.cost;
			gems = b.gems;
			productivityAmount = b.productivityAmount;
			upkeep = b.upkeep;
			forCitadel = b.forCitadel;
			locationType = b.locationType;
			isReligious = b.isReligious;
			capitalType = b.capitalType;
			sortType = b.sortType;
			specific = b.specific;
			specific2 = b.specific2;
			buildingRestriction = b.buildingRestriction;
			countRestriction = b.countRestriction;
			buildingObject = IDrawableObjectCollection.getMapObject(binName);
		}

		public Dictionary<CommonConstants.Items, int> Cost
		{
			get { return cost; }
		}

		public virtual bool isLastLevel()
		{
			foreach (BuildingInfo b in GameState.ServerBuildingList.Values)
			{
				// Returns true only when no entry of the same buildingType has a higher level.
				// With levels 1 to 3 of a type, level 3 answers true.
				if (b.buildingType == buildingType && b.level > level)
				{
					return false;
				}
			}
			return true;
		}

		public virtual int getBuildingTime()
		{
			// Uses the current city's productivity of type 5 as the rate.
			return getBuildingTime(GameState.currentCity.productivity[CommonConstants.productivityType.get(5)]);
		}

		public virtual int getBuildingTime(int productivity)
		{
			// The rate is divided by 3600 to get it per second, then productivityAmount is divided
			// by that. An amount of 1800 at rate 7200 gives 1800 / 2 = 900.
			return (int)(productivityAmount / (productivity / 3600f));
		}

		/// <summary>
		/// Требование к постройке (DataPack.BuildingRestrictions): Value = тип*100+уровень, Value2 - то же для столицы </summary>
		public class BuildingRestriction
		{
			public CommonConstants.RestrictionType restrictionType;
			public int type;
			public int level;
			public int type2;
			public int level2;

			internal BuildingRestriction(Com.synelix.proto.InfoBuildingRestriction p)
			{
				restrictionType = CommonConstants.restrictionType.get(p.RestrictionType);
				// Value 1205 splits into type 12 and level 5; Value2 splits the same way.
				type = p.Value / 100;
				level = p.Value % 100;
				type2 = p.Value2 / 100;
				level2 = p.Value2 % 100;
			}
		}
	}
}
