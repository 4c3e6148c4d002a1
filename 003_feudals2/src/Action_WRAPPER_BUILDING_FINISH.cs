/*
 * Queues a request for one building queue entry by its queueId, then reloads the building queue
 * and the current city's building list.
 */
namespace feudals2
{
	// wrapper id 56 (guess: building block 50-59, a free id)
	public class Action_WRAPPER_BUILDING_FINISH : AbstractAction
	{
		public const int WRAPPER_ID = 56;

		internal int queueId;

		internal Action_WRAPPER_BUILDING_FINISH(int queueId) : base(WRAPPER_ID)
		{
			this.queueId = queueId;
		}

		public static bool create(int queueId)
		{
			AbstractAction action = new Action_WRAPPER_BUILDING_FINISH(queueId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The queue id is the only argument, so the request names no city.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, queueId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// getBuildingQueue is called with no city here, whereas the start action passes its
			// cityId.
			PostHelper.getBuildingQueue();
			// The building list comes from the current city, since this action stores only a queue
			// id.
			PostHelper.getCityBuildingList(GameState.currentCity.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_BUILDING_FINISH", "failed");
		}
	}
}
