/*
 * Adds count troops of one type to a city of the current user, creating a new entry or raising the
 * existing one's count.
 */
using System.Collections.Generic;

namespace feudals2 {
	public class TroopHelper {

		public static void addTroop(int cityId, int troopId,int count) {
			List<Troop> addedTroop = new List<Troop>();
			City city = GameState.currentUser.cityList[cityId];

			addedTroop.AddRange(city.troops.Values);
			Troop shTroop;
			// A missing troopId leaves shTroop null, which selects creation below.
			city.troops.TryGetValue(troopId, out shTroop);
			if (shTroop == null) {
				city.troops.Add(troopId,new Troop(troopId, count));
			}else {
				city.troops.Remove(shTroop.troopInfo.id);
				shTroop.count += count;
				city.troops.Add(troopId,shTroop);
			}
		}
	}
}
