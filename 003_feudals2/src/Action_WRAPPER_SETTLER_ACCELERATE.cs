/*
 * Speeds up a settler movement. create queues request 221 with the city id, movement id, timer id
 * and forGold. eventFinish re-reads that city's settler movements and resources, then hides the
 * wait spinner.
 */
namespace feudals2
{
	// wrapper id 221 (guess: DataLinks 221 (money))
	public class Action_WRAPPER_SETTLER_ACCELERATE : AbstractAction
	{
		public const int WRAPPER_ID = 221;

		internal int cityId;
		/// <summary>
		/// id is a long and is sent as its full decimal text with no narrowing to int, so
		/// 5000000000 becomes "5000000000".
		/// </summary>
		internal long id;
		internal int timerId;
		internal int forGold;

		internal Action_WRAPPER_SETTLER_ACCELERATE(int cityId, long id, int timerId, int forGold) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.id = id;
			this.timerId = timerId;
			this.forGold = forGold;
		}

		public static bool create(int cityId, long id, int timerId, int forGold)
		{
			AbstractAction action = new Action_WRAPPER_SETTLER_ACCELERATE(cityId, id, timerId, forGold);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", id + "", timerId + "", forGold + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getSettlersMovement(cityId);
			PostHelper.getCityResources(cityId);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_SETTLER_ACCELERATE", "failed");
			// Hiding the spinner here too means a failed request does not leave it shown.
			CommonHelper.hideWaitSpinner();
		}
	}
}
