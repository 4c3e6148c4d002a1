/*
 * Queues the start of a building demolition in a city, then refreshes that city's destroy queue
 * and its resources.
 */
namespace feudals2
{
	// wrapper id 54 (PostHelper.destroyBuilding(cityId, buildingId) sends 54)
	public class Action_WRAPPER_BUILDING_DESTROY_START : AbstractAction
	{
		public const int WRAPPER_ID = 54;

		internal int cityId;
		internal int buildingId;

		internal Action_WRAPPER_BUILDING_DESTROY_START(int cityId, int buildingId) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.buildingId = buildingId;
		}

		public static bool create(int cityId, int buildingId)
		{
			AbstractAction action = new Action_WRAPPER_BUILDING_DESTROY_START(cityId, buildingId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The city id comes first, then the building id. For example, city 12 and building 4
			// are sent as "12" and "4".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", buildingId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// Both refreshes use the stored cityId, so they target the city the demolition was
			// started in even if the current city has changed.
			PostHelper.getBuildingDestroyQueue(cityId);
			PostHelper.getCityResources(cityId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_BUILDING_DESTROY_START", "failed");
		}
	}
}
