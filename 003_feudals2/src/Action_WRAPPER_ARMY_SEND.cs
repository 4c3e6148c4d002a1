/*
 * Queues a troop dispatch from one city to another with a mission code and a set of troops.
 * Afterwards it refreshes army movement and the source city's troop list.
 */
namespace feudals2
{
	// wrapper id 120 (PostHelper.sendTroop(from, to, mission, army) sends 120)
	public class Action_WRAPPER_ARMY_SEND : AbstractAction
	{
		public const int WRAPPER_ID = 120;

		internal int fromCityId;
		internal int toCityId;
		internal int mission;
		/// <summary>
		/// The troops are turned into text with troops.ToString() when create queues the request.
		/// Changing the object later does not alter the strings already passed.
		/// </summary>
		internal JSONObject troops;

		internal Action_WRAPPER_ARMY_SEND(int fromCityId, int toCityId, int mission, JSONObject troops) : base(WRAPPER_ID)
		{
			this.fromCityId = fromCityId;
			this.toCityId = toCityId;
			this.mission = mission;
			this.troops = troops;
		}

		public static bool create(int fromCityId, int toCityId, int mission, JSONObject troops)
		{
			AbstractAction action = new Action_WRAPPER_ARMY_SEND(fromCityId, toCityId, mission, troops);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// Arguments go out in the order from, to, mission, troops. For example, from 3 to 7
			// with mission 5 sends "3", "7", "5" and the troop text.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, fromCityId + "", toCityId + "", mission + "", troops.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getArmyMovement();
			// The troop list is refreshed for fromCityId, the city the troops left.
			PostHelper.getCityTroopList(fromCityId);
			// This action uses hideWaitSpinnerWindow, not the hideWaitSpinner used by the
			// accelerate and return actions.
			CommonHelper.hideWaitSpinnerWindow();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ARMY_SEND", "failed");
			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
