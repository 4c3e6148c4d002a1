/*
 * Pairs a unit definition from GameState.troopShop with a count. getLevel computes a level of 1
 * plus the upgradeLevel of each of the unit's two upgrade researches that is found.
 */
namespace feudals2 {
	public class Troop {

		public int count;

		public TroopInfo troopInfo;

		public int disposition;

		public Troop() {
		}

		public Troop(int troopId, int count) {
			this.troopInfo = GameState.troopShop[troopId];
			this.count = count;
		}

		/// <summary>
		/// Upgrade levels 3 and 2 give level 6, and a missing research adds nothing.
		/// </summary>
		public int getLevel() {
			int level = 1;
			Research upgr = CommonHelper.getUnitUpgradeResearch(troopInfo.id, 1);
			UnitUpgrade ouu = new UnitUpgrade();
			if (upgr != null) {
				ouu = upgr.getUpgrade ();
				level += ouu.upgradeLevel;
			}
			UnitUpgrade uu = new UnitUpgrade();
			Research resUpgrade = CommonHelper.getUnitUpgradeResearch(troopInfo.id, 2);
			if (resUpgrade != null) {
				uu = resUpgrade.getUpgrade();
				level += uu.upgradeLevel;
			}
			return level;
		}
	}
}
