/*
 * Wraps a research entry from its protocol message with a localized name and description. It
 * answers questions about the entry against GameState: which city building hosts it, that
 * building's name, its unit upgrade and cost, and which building levels are still missing. id is
 * the key into GameState.buildingTypeResearch, and data is the key into GameState.troopUpgrades.
 */
namespace feudals2
{
	using System;
	using System.Collections.Generic;

	using Com.synelix.proto;

	public class Research
	{
		public const int STATE_COMPLETE = 0;
		public const int STATE_IN_PROGRESS = 1;
		public const int STATE_DESTROYED = 6;
		public int id;
		public int type;
		public int data;
		public string name;
		public string image;
		public string description;
		public Dictionary<int?, int?> restriction = new Dictionary<int?, int?>();

		internal Research(Com.synelix.proto.Research p)
		{
			this.id = p.Id;
			this.type = p.Type;
			this.data = p.Data;
			this.name = LocalizedStrings.getString(p.Name);
			this.description = LocalizedStrings.getString(p.Description, p.DescriptionParam1);
			this.image = p.Image;
		}


		/// <summary>
		/// Looks up the building type required for this research, then returns the position id of
		/// the first current-city building of that type, or -1 when the city has none.
		/// </summary>
		public virtual int CityBuildingId
		{
			get
			{
				int school = GameState.buildingTypeResearch[id];
				foreach (ObjectPosition op in GameState.currentCity.buildings)
				{
					if (op.baseObject.id == school)
					{
						return op.id;
					}
				}
				return -1;
			}
		}

		public virtual string NeedCityBuildingName
		{
			get
			{
				int school = GameState.buildingTypeResearch[id];
				foreach (BuildingInfo op in GameState.ServerBuildingList.Values)
				{
					if (op.buildingObject.id == school)
					{
						return op.buildingName;
					}
				}
				return string.Empty;
			}
		}

		public UnitUpgradeCost getUpgradeCost()
		{
			UnitUpgrade upgrade = GameState.troopUpgrades[this.data];
			// The next level starts at 1 and adds the upgrade levels of the researches
			// CommonHelper returns for this troop with kinds 1 and 2; for example, levels 2 and 3
			// give 6.
			int next = 1;
				Research attUpgrade = CommonHelper.getUnitUpgradeResearch(upgrade.troopId, 1);
				if (attUpgrade != null)
				{
					UnitUpgrade attUp = attUpgrade.getUpgrade();
					next += attUp.upgradeLevel;
				}

				Research hpUpgrade = CommonHelper.getUnitUpgradeResearch(upgrade.troopId, 2);
				if (hpUpgrade != null)
				{
					UnitUpgrade hpUp = hpUpgrade.getUpgrade();
					next += hpUp.upgradeLevel;
				}

			return CommonHelper.troopUpgradeCost(upgrade.troopId, next);
		}

		public virtual Dictionary<int, int> checkRestrictions()
		{
			Dictionary<int, int> retVal = new Dictionary<int, int>();
			// Maps building type to required level for every restriction the city does not yet
			// meet; an empty restriction map gives an empty result.
			foreach (int? k in restriction.Keys)
			{
				int buildingType = k.Value;
				int level = restriction[buildingType].Value;
				if (!CommonHelper.checkCityBuildingByLevel(buildingType, level))
				{
					retVal.Add(buildingType, level);
				}
			}
			return retVal;
		}

		public virtual UnitUpgrade getUpgrade()
		{
			// Returns null instead of indexing when data has no entry in troopUpgrades.
			if(GameState.troopUpgrades.ContainsKey(this.data)){
				return GameState.troopUpgrades[this.data];
			}
			return null;
		}
	}
}
