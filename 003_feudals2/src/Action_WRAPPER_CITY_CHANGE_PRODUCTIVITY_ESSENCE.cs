/*
 * Queues a productivity change for the current city, then reloads that city's resources and
 * productivity.
 */
namespace feudals2
{
	// wrapper id 45 (PostHelper.changeProductivityEssence sends 45 with the current city and the productivity)
	public class Action_WRAPPER_CITY_CHANGE_PRODUCTIVITY_ESSENCE : AbstractAction
	{
		public const int WRAPPER_ID = 45;

		/// <summary>
		/// Only the productivity is stored. The city comes from GameState.currentCity, both when
		/// the request is queued and when it finishes.
		/// </summary>
		internal int productivity;

		internal Action_WRAPPER_CITY_CHANGE_PRODUCTIVITY_ESSENCE(int productivity) : base(WRAPPER_ID)
		{
			this.productivity = productivity;
		}

		public static bool create(int productivity)
		{
			AbstractAction action = new Action_WRAPPER_CITY_CHANGE_PRODUCTIVITY_ESSENCE(productivity);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// If the current city changes between create and eventFinish, the refresh targets the
			// new current city, not the one the request was sent for.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, GameState.currentCity.id + "", productivity + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// Resources are reloaded before productivity, and both use the city that is current at
			// this point.
			PostHelper.getCityResources(GameState.currentCity.id);
			PostHelper.getCityProductivity(GameState.currentCity.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CITY_CHANGE_PRODUCTIVITY_ESSENCE", "failed");
		}
	}
}
