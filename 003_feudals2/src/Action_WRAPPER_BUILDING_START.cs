/*
 * Queues construction or upgrade of a building at a coordinate in a city, optionally for gold. On
 * finish it refreshes the queue and resources; on failure it reloads the building list and the
 * queue. Both paths hide the wait spinner.
 */
namespace feudals2
{
	// wrapper id 50 (guess: DataLinks 50 (buildings, objects))
	public class Action_WRAPPER_BUILDING_START : AbstractAction
	{
		public const int WRAPPER_ID = 50;

		internal int cityId;
		internal int buildingId;
		internal int coord;
		internal bool forGold;
		/// <summary>
		/// forGold and upgrade are bools, each encoded as "1" for true and "0" for false.
		/// </summary>
		internal bool upgrade;

		internal Action_WRAPPER_BUILDING_START(int cityId, int buildingId, int coord, bool forGold, bool upgrade) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.buildingId = buildingId;
			this.coord = coord;
			this.forGold = forGold;
			this.upgrade = upgrade;
		}

		public static bool create(int cityId, int buildingId, int coord, bool forGold, bool upgrade)
		{
			AbstractAction action = new Action_WRAPPER_BUILDING_START(cityId, buildingId, coord, forGold, upgrade);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// For example, city 5, building 9, coord 130, gold off and upgrade on sends "5", "9",
			// "130", "0", "1".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", buildingId + "", coord + "", forGold ? "1" : "0", upgrade ? "1" : "0");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getBuildingQueue(cityId);
			PostHelper.getCityResources(cityId);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_BUILDING_START", "failed");
			// Only the failure path reloads the building list; the finish path refreshes resources
			// instead.
			PostHelper.getCityBuildingList(cityId);
			PostHelper.getBuildingQueue(cityId);
			CommonHelper.hideWaitSpinner();
		}
	}
}
