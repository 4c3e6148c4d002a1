/*
 * Starts research of one science in a university. create queues request 80 with the university id,
 * science id and forGold, in that order. eventFinish re-reads the science queue and the current
 * city's resources, then hides the spinner.
 */
namespace feudals2
{
	// wrapper id 80 (guess: DataLinks 80 (science, money, scienceEvents))
	public class Action_WRAPPER_SCIENCE_START : AbstractAction
	{
		public const int WRAPPER_ID = 80;

		internal int universityId;
		internal int scienceId;
		/// <summary>
		/// forGold is sent as its number text in third place, after the two ids; for example 1 is
		/// sent as "1".
		/// </summary>
		internal int forGold;

		internal Action_WRAPPER_SCIENCE_START(int universityId, int scienceId, int forGold) : base(WRAPPER_ID)
		{
			this.universityId = universityId;
			this.scienceId = scienceId;
			this.forGold = forGold;
		}

		public static bool create(int universityId, int scienceId, int forGold)
		{
			AbstractAction action = new Action_WRAPPER_SCIENCE_START(universityId, scienceId, forGold);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, universityId + "", scienceId + "", forGold + "");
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
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_SCIENCE_START", "failed");
			// eventFailed also hides the spinner, so both outcomes close it.
			CommonHelper.hideWaitSpinner();
		}
	}
}
