/*
 * Queues a tap on a garbage item in a city, given by type and position. On finish it queues a
 * follow-up request for that city and reloads the city's resources.
 */
namespace feudals2
{
	// wrapper id 43 (ActionCollection lets 3 of 43 wait (repeated taps); city block 40-49)
	public class Action_WRAPPER_CITY_GARBAGE_TAPPED : AbstractAction
	{
		public const int WRAPPER_ID = 43;

		internal int cityId;
		internal int garbageType;
		/// <summary>
		/// Type and position together pick the item. Both are sent as decimal text after the city
		/// id.
		/// </summary>
		internal int garbagePosition;

		internal Action_WRAPPER_CITY_GARBAGE_TAPPED(int cityId, int garbageType, int garbagePosition) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.garbageType = garbageType;
			this.garbagePosition = garbagePosition;
		}

		public static bool create(int cityId, int garbageType, int garbagePosition)
		{
			AbstractAction action = new Action_WRAPPER_CITY_GARBAGE_TAPPED(cityId, garbageType, garbagePosition);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// For example, city 8, type 2 and position 14 are sent as "8", "2", "14".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", garbageType + "", garbagePosition + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// The follow-up is queued directly with a raw wrapper id and the city id. No action
			// object is created and the returned key is discarded, so a failure here goes
			// unchecked.
			PostHelper.queRequest(2053, cityId + "");
			PostHelper.getCityResources(cityId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CITY_GARBAGE_TAPPED", "failed");
		}
	}
}
