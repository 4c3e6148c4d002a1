/*
 * Finishes a science queue entry by queuing request 85 with the queue id. eventFinish re-reads the
 * science queue and the resources of GameState's current city, not of a city stored on the action.
 */
namespace feudals2
{
	// wrapper id 85 (guess: science block 80-89, a free id)
	public class Action_WRAPPER_SCIENCE_FINISH : AbstractAction
	{
		public const int WRAPPER_ID = 85;

		/// <summary>
		/// queueId is the only value sent with the request.
		/// </summary>
		internal int queueId;

		internal Action_WRAPPER_SCIENCE_FINISH(int queueId) : base(WRAPPER_ID)
		{
			this.queueId = queueId;
		}

		public static bool create(int queueId)
		{
			AbstractAction action = new Action_WRAPPER_SCIENCE_FINISH(queueId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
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
			PostHelper.getScienceQueue();
			PostHelper.getCityResources(GameState.currentCity.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_SCIENCE_FINISH", "failed");
		}
	}
}
