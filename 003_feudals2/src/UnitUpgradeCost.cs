using System.Collections.Generic;
using Com.synelix.proto;

namespace feudals2 {
	public class UnitUpgradeCost {
		public UnitUpgradeCost() {
		}

		internal UnitUpgradeCost(Com.synelix.proto.TroopUpgradeCost p) {
			id = p.Id;
			troopId = p.TroopId;
			level = p.Level;
			cost.Add(CommonConstants.items[CommonConstants.ITEM_WOOD_ID], p.CostWood);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_STONE_ID], p.CostStone);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_IRON_ID], p.CostIron);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_FOOD_ID], p.CostFood);
			cost.Add(CommonConstants.items[CommonConstants.ITEM_GOLD_ID], p.CostSilver);
			productivityAmount = p.ProductivityAmount;
			costWood = p.CostWood;
			costStone = p.CostStone;
			costIron = p.CostIron;
			costFood = p.CostFood;
			costSilver = p.CostSilver;
		}

		public int id;

		public int troopId;

		public int level;

		public int costWood;

		public int costStone;

		public int costIron;

		public int costFood;

		public int costSilver;

		/** Параметр производительности для улучшения. От него зависит вычисление времени. */
		public float productivityAmount;

		public Dictionary<CommonConstants.Items, int> cost = new Dictionary<CommonConstants.Items, int>();

		public int getCost(int resId) {
			return cost[CommonConstants.items.get(resId)];
		}

		public int getCost(CommonConstants.Items item) {
			return cost[item];
		}

		/** Время, необходимое для апгрейда. Она зависит от параметра производительности наук союзов. */
		public virtual int getTime() {
			CommonConstants.ProductivityType productivityType = CommonConstants.productivityType.get(6);
			int productivity = GameState.currentCity.productivity[productivityType];
			return (int)(productivityAmount / (productivity / (float)CommonConstants.HOUR));
		}

		/// <summary>
		/// Получает следующий уровень апгрейда данного.
		/// </summary>
		/// <returns>Экземпляр следующего уровня апгрейда данного. Либо весе если следующего уровня апгрейда не существует.</returns>
		public virtual UnitUpgradeCost NextUpgrade { get{ return null; } }
		/// <summary>
		/// Получает дополнительного бонуса науки союза, связанного с данной моделью апгрейда.
		/// </summary>
		/// <returns>Исследование, связанное с данным апгрейда. Либо null, если не удалось найти исследования.</returns>
		public virtual Research UnitUpgradeResearch { get{ return null; } }
	}
}
