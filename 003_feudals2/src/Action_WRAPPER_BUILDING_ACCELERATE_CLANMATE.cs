/*
 * Queues acceleration of clanmates' building queues, given as one JSON array. On finish it
 * refreshes the current user's clan help queue and hides the wait spinner.
 */
namespace feudals2
{
	// wrapper id 59 (PostHelper.accelerateClanmateBuilding sends 59 (one user_id/queue_id pair; here a JSON array of them))
	public class Action_WRAPPER_BUILDING_ACCELERATE_CLANMATE : AbstractAction
	{
		public const int WRAPPER_ID = 59;

		internal JSONArray queues;

		internal Action_WRAPPER_BUILDING_ACCELERATE_CLANMATE(JSONArray queues) : base(WRAPPER_ID)
		{
			this.queues = queues;
		}

		public static bool create(JSONArray queues)
		{
			AbstractAction action = new Action_WRAPPER_BUILDING_ACCELERATE_CLANMATE(queues);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The whole array travels as one string argument, so any number of queues costs a
			// single request. An empty array still queues one.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, queues.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// The clan id is read from GameState.currentUser when this runs, not stored on the
			// action.
			PostHelper.getClanHelpQueue(GameState.currentUser.clanId);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_BUILDING_ACCELERATE_CLANMATE", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
