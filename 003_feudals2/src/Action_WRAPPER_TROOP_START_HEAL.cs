/*
 * Sends troops of a city to a hospital for healing. create turns the selected troops into a JSON
 * object and queues request 103 with the city id, hospital id, a gold flag and that JSON.
 * eventFinish re-reads the city's hospital troops, troop list and resources.
 */
using System.Collections.Generic;

namespace feudals2
{
	// wrapper id 103 (guess: troop block 100-102, the next id)
	public class Action_WRAPPER_TROOP_START_HEAL : AbstractAction
	{
		public const int WRAPPER_ID = 103;

		internal int cityId;
		internal int hospitalId;
		internal bool forGold;
		internal Dictionary<int, SelectedArmyElement> troops;

		internal Action_WRAPPER_TROOP_START_HEAL(int cityId, int hospitalId, bool forGold, Dictionary<int, SelectedArmyElement> troops) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.hospitalId = hospitalId;
			this.forGold = forGold;
			this.troops = troops;
		}

		public static bool create(int cityId, int hospitalId, bool forGold, Dictionary<int, SelectedArmyElement> troops)
		{
			AbstractAction action = new Action_WRAPPER_TROOP_START_HEAL(cityId, hospitalId, forGold, troops);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The JSON is built only after the registration check passes. Each key is the troop id
			// as text and each value is its curCount, so {5: count 10, 7: count 3} gives "5"→10
			// and "7"→3. An empty dictionary gives an object with no keys, and a null one throws.
			JSONObject json = new JSONObject();
			foreach (KeyValuePair<int, SelectedArmyElement> troop in troops) json.put(troop.Key.ToString(), troop.Value.curCount);
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", hospitalId + "", forGold ? "1" : "0", json.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityHospitalTroops(cityId);
			PostHelper.getCityTroopList(cityId);
			PostHelper.getCityResources(cityId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_TROOP_START_HEAL", "failed");
		}
	}
}
