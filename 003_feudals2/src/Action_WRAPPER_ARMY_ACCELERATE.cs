/*
 * Queues an army acceleration request from id, timerId and forGold. Afterwards it refreshes army
 * movement and the current city's resources, and it hides the wait spinner on finish and on
 * failure.
 */
namespace feudals2
{
	// wrapper id 122 (guess: DataLinks 122 (money), army block 120-126)
	public class Action_WRAPPER_ARMY_ACCELERATE : AbstractAction
	{
		public const int WRAPPER_ID = 122;

		internal long id;
		internal int timerId;
		/// <summary>
		/// forGold is an int sent as its decimal text, unlike the bool flags of the building start
		/// action, which become "1" or "0".
		/// </summary>
		internal int forGold;

		internal Action_WRAPPER_ARMY_ACCELERATE(long id, int timerId, int forGold) : base(WRAPPER_ID)
		{
			this.id = id;
			this.timerId = timerId;
			this.forGold = forGold;
		}

		public static bool create(long id, int timerId, int forGold)
		{
			AbstractAction action = new Action_WRAPPER_ARMY_ACCELERATE(id, timerId, forGold);
			// An action that did not register is failed at once and never queued.
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, id + "", timerId + "", forGold + "");
			// A request key below 1 counts as failure: the action is failed and create returns
			// false.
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
			// Resources are read for GameState.currentCity rather than a stored city, so they
			// follow whichever city is current when this runs.
			PostHelper.getCityResources(GameState.currentCity.id);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ARMY_ACCELERATE", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
