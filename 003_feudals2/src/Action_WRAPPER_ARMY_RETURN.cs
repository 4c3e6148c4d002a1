/*
 * Queues a request to return an army. It then refreshes army movement and the current city's
 * reinforcements, and it hides the wait spinner on both finish and failure.
 */
namespace feudals2
{
	// wrapper id 121 (PostHelper.returnArmy(armyId) sends 121; DataLinks 121 (reinforce))
	public class Action_WRAPPER_ARMY_RETURN : AbstractAction
	{
		public const int WRAPPER_ID = 121;

		internal int armyId;

		internal Action_WRAPPER_ARMY_RETURN(int armyId) : base(WRAPPER_ID)
		{
			this.armyId = armyId;
		}

		public static bool create(int armyId)
		{
			AbstractAction action = new Action_WRAPPER_ARMY_RETURN(armyId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// armyId is the only argument, converted to decimal text; for example, 42 becomes
			// "42".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, armyId + "");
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
			// Reinforcements are fetched for GameState.currentCity because this action stores only
			// the army id.
			PostHelper.getCityReinforce(GameState.currentCity.id);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ARMY_RETURN", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
