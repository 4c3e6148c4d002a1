/*
 * Describes one unit type: the constructor copies a protocol message and derives image names and a
 * per-resource cost table, while the methods answer questions against GameState.currentCity. Cost
 * scales the base wood, food, iron and stone prices by passive buff 13 and by an active room
 * bonus. checkRestrictions and checkNewRestrictionsForBuildings walk the restriction pairs, and
 * the getProductionTime overloads turn a productivity value into seconds and apply passive buff
 * 17.
 */
using System;
using System.Collections.Generic;

namespace feudals2 {
	public class TroopInfo {

		public TroopInfo() {
		}

		internal TroopInfo(Com.synelix.proto.TroopInfo m) {
			id                     = m.Id;
			type                   = m.Type;
			name                   = LocalizedStrings.getString(m.Name);
			// Image-derived names are set only when the message carries an image and stay null
			// otherwise; for image "sword" the light image is "sword_pressed.png" and the big
			// image is "sword_big".
			if(m.hasImage()) {
				image                  = m.Image;
				lightImage             = m.Image + "_pressed.png";
				bigImage               = m.Image + "_big";
				subcatImgName          = "subcategory_" + m.Image + ".png";
				subcatImgNamePressed   = "subcategory_" + m.Image + "_pressed.png";
			}
			attack                 = m.Attack;
			defenceInfantry        = m.DefenceInf;
			defenceCavalry         = m.DefenceCav;
			// Mage and archer defence are both taken from the same DefenceRan field.
			defenceMage            = m.DefenceRan;
			defenceArch            = m.DefenceRan;
			speed                  = m.Speed;
			upkeep                 = m.Upkeep;
			description            = LocalizedStrings.getString(m.Description2, m.Description2Param1.ToString());
			productivityType       = m.ProductivityType;
			productivityAmount     = m.ProductivityAmount;
			// The base cost is keyed by item, with silver stored under the gold item; Cost reads
			// this table and scales it.
			cost.Add(CommonConstants.items[CommonConstants.ITEM_WOOD_ID], m.CostWood);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_STONE_ID], m.CostStone);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_IRON_ID], m.CostIron);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_FOOD_ID], m.CostFood);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_GOLD_ID], m.CostSilver);
			capacity               = m.Capacity;
			destruction            = m.Destruction;
			moneyOnly              = m.MoneyOnly;
			isZombie               = m.IsZombie;
			isTrap                 = m.IsTrap;
			goldCoef				  = m.GoldCoef;
		}

		public int id;

		public int type;

		public string name;

		public string image;
		public string lightImage;
		public string bigImage;

		public int attack;

		public int defenceInfantry;

		public int defenceCavalry;

		public int defenceMage;

		public int defenceArch;

		public int speed;
		
		public int upkeep;

		public int productivityType;

		public float productivityAmount;

		public float goldCoef;

		private Dictionary<CommonConstants.Items, int> cost = new Dictionary<CommonConstants.Items, int>();
		
		/** Максимальная грузоподъемность. */
		public int capacity;

		/** Условия разблока юнита. Здесь требования - билдинг(ы), сайенс или юнит(ы), которые нужно построить перед тем как будет доступна постройка юнита. */
		public List<Pair<int?,int?>> restriction = new List<Pair<int?,int?>>();
		
		/** Шанс разрушения здания. */
		public int destruction;

		public bool moneyOnly;

		public bool isZombie;

		public bool isTrap;

		public string description;

		public string subcatImgName;
		public string subcatImgNamePressed;

		/** Стоимость юнита. */
		public virtual Dictionary<CommonConstants.Items, int> Cost {
			get {
				Dictionary<CommonConstants.Items, int> unitCost = new Dictionary<CommonConstants.Items, int>(cost);
				// The discount factor starts at 1 minus passive buff 13 for this unit id. It drops
				// by room 5's bonus percent while a room bonus is running, meaning made and expire
				// are both not -1.
				float troopCost = 1 - GameState.currentCity.getPassiveBuff(13, id);
				if (GameState.currentCity.roomBonusMade != -1 && GameState.currentCity.roomBonusExpire != -1 && GameState.currentCity.rooms.ContainsKey(5)) {
					Room room = GameState.currentCity.rooms[5];
					if (room != null) {
						troopCost -= (room.bonuses / 100f);
					}
				}
				// Only these four resources are scaled, and silver keeps its base price; the
				// scaling works on a copy, so the stored table is untouched. Wood 1000 with buff
				// 0.1 and room bonus 5 gives factor 0.85 and a cost of 850, truncated by the int
				// cast.
				CommonConstants.Items[] resources = new CommonConstants.Items[] {
					CommonConstants.items[CommonConstants.ITEM_WOOD_ID],
					CommonConstants.items[CommonConstants.ITEM_FOOD_ID],
					CommonConstants.items[CommonConstants.ITEM_IRON_ID],
					CommonConstants.items[CommonConstants.ITEM_STONE_ID],
				};
				for (int i = 0; i < resources.Length; ++i) {
					int costWithBonus = (int)(unitCost[resources[i]] * troopCost);
					if (unitCost.ContainsKey(resources[i])) {
						unitCost.Remove(resources[i]);
					}
					unitCost.Add(resources[i], costWithBonus);
				}
				return unitCost;
			}
		}



		/// <summary>
		/// Проверяет выполнение требований для постройки юнита, то есть достаточно ли текущий
		/// город имеет зданий и науки, чтобы доступно было строительство этого юнита.
		/// </summary>
		/// <returns>Возвращает true, если проверка прошла успешно.</returns>
		public virtual bool checkRestrictions() {
			// Zombie and money-only units never pass, whatever their restrictions.
			if (isZombie) {
				return false;
			}

			if (moneyOnly) {
				return false;
			}
			// Each pair holds a restriction type and a value, and types other than 1, 2 and 5 are
			// ignored. Type 2 needs the research with that id in the current city, and the
			// restriction is skipped when the lookup yields null.
			foreach (Pair<int?,int?> pair in this.restriction) {
				if (pair.First==2 && pair.First.HasValue) {
					Research research = GameState.researchListById[pair.Second];
					if (research != null) {
						if (!GameState.currentCity.research.Contains(research)) {
							return false;
						}
					}
				}else if(pair.First == 1 && pair.First.HasValue) {
					// Building and science values pack level*100 + id, so 305 means id 5 at level
					// 3.
					int level = pair.Second.Value / 100;
					int id = pair.Second.Value % 100;
					if (!CommonHelper.checkCityBuildingByLevel(id, level)) {
						return false;
						}
				}
				else if (pair.First == 5 && pair.First.HasValue)
				{
					int level = pair.Second.Value / 100;
					int id = pair.Second.Value % 100;
					if (!CommonHelper.checkCityScienceByLevel(id, level))
					{
						return false;
					}
				}
    }
			return true;
		}

		/// <summary>
		/// Проверяет выполнение требований для постройки зданий, то есть каких зданий и до какого уровня не хватает
		/// </summary>
		/// <returns>Возвращает true, если проверка прошла успешно.</returns>
		public virtual bool checkNewRestrictionsForBuildings() {
			if (isZombie) {
				return false;
			}

			if (moneyOnly) {
				return false;
			}
			// Only building restrictions of type 1 count here. A null value is read as 0, giving
			// id 0 at level 0, and the check uses checkCityBuildingByNewLevel.
			foreach (Pair<int?,int?> pair in this.restriction) {
				if (pair.First == 1) {
					int restr = pair.Second ?? 0;
					int level = restr / 100;
					int id = restr % 100;
					if (!CommonHelper.checkCityBuildingByNewLevel(id, level)) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Время, необходимое для производства одного юнита в текущем городе. 
		/// Оно зависит от параметра производительности соответствующих построек.
		/// </summary>
		/// <returns>Время в секундах.</returns>
		public virtual int getProductionTime() {
			return getProductionTime(GameState.currentCity);
		}

		public virtual int getProductionTime(City city) {
			// Maps the unit's productivityType to the city's productivity entry; when either
			// lookup is missing, the result falls back to 1 second.
			if (CommonConstants.productivityType.ContainsKey(productivityType) && city.productivity.ContainsKey(CommonConstants.productivityType[productivityType])) {
				return getProductionTime(city.productivity[CommonConstants.productivityType[productivityType]]);
			}
			return 1;
		}

		public virtual int getProductionTime(City city, int count) {
			if (CommonConstants.productivityType.ContainsKey(productivityType) && city.productivity.ContainsKey(CommonConstants.productivityType[productivityType])) {
				return getProductionTime(city.productivity[CommonConstants.productivityType[productivityType]], count);
			}
			return 1;
		}

		public virtual int getProductionTime(int productivity) {
			// The time in seconds is productivityAmount divided by the per-second rate
			// productivity / HOUR, rounded up, then cut by passive buff 17 of
			// GameState.currentCity, even when the productivity came from another city. An amount
			// of 100 at a rate of 0.5 gives 200, and a 0.25 buff turns that into 150.
			int time = (int)System.Math.Ceiling((double)(productivityAmount / (productivity / (float)CommonConstants.HOUR)));
			float bonus = GameState.currentCity.getPassiveBuff(17);
			time = (int)(time * (1 - bonus));
			return time;
		}

		public virtual int getProductionTime(int productivity, int count) {
			// The batch amount is multiplied before the single round-up, so the whole batch is
			// rounded once rather than once per unit.
			int time = (int)System.Math.Ceiling((double)((productivityAmount * count) / (productivity / (float)CommonConstants.HOUR)));
			float bonus = GameState.currentCity.getPassiveBuff(17);
			time = (int)(time * (1 - bonus));
			return time;
		}

	}
}
