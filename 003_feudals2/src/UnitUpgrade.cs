namespace feudals2 {
	public class UnitUpgrade {
		public int id;
		public int troopId;
		public int upgradeType;
		public int upgradeLevel;
		public float addableBonus;
		public float bonus;
		public UnitUpgrade () {
		}

		internal UnitUpgrade (Com.synelix.proto.TroopUpgrade p) {
			this.id = p.Id;
			this.troopId = p.TroopId;
			this.upgradeType = p.UpgradeType;
			this.upgradeLevel = p.UpgradeLevel;
			this.addableBonus = p.Bonus;
		}

		/// <summary>
		/// Определяет, является ли данное модификация модернизации юнита последней.
		/// </summary>
		/// <return>
		/// true если последняя, false в противном случае.
		/// </return>
		public virtual bool isLastUpgrade() {
			if (upgradeLevel == 20) {
				return true;
			}
			return false;
		}
		

		/// <summary>
		/// Получает следующий уровень апгрейда данного.
		/// </summary>
		/// <returns>
		/// Экземпляр следующего уровня апгрейда данного. Либо весе если следующего уровня апгрейда не существует.
		/// </returns>
		public virtual UnitUpgrade getNextUpgrade() {
			if (isLastUpgrade ()) {
				return null;
			}
			foreach (UnitUpgrade item in GameState.troopUpgrades.Values) {
				if (item.troopId == troopId && 
				    item.upgradeType == upgradeType &&
				    item.upgradeLevel == (upgradeLevel + 1)) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Получает дополнительного бонуса науки союза, связанного с данной моделью апгрейда.
		/// </summary>
		/// <returns>
		/// Исследование, связанное с данным апгрейда. Либо null, если не удалось найти исследования.
		/// </returns>
		public virtual Research getUnitUpgradeResearch() {
			foreach (Research research in GameState.researchListById.Values) {
				if (research.type == 2 && research.data == id) {
					return research;
				}
			}
			return null;
		}
	}
}
