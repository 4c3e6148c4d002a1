/*
 * Queues the cancellation of one army by its id. On finish it refreshes army movement and the
 * current city's troop list; on failure it only logs.
 */
namespace feudals2
{
	// wrapper id 123 (PostHelper.cancelArmy(armyId) sends 123)
	public class Action_WRAPPER_ARMY_CANCEL : AbstractAction
	{
		public const int WRAPPER_ID = 123;

		internal int armyId;

		internal Action_WRAPPER_ARMY_CANCEL(int armyId) : base(WRAPPER_ID)
		{
			this.armyId = armyId;
		}

		public static bool create(int armyId)
		{
			AbstractAction action = new Action_WRAPPER_ARMY_CANCEL(armyId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The army id is the single positional argument, sent as decimal text.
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
			// The troop list is fetched for the current city, because this action stores no city
			// id.
			PostHelper.getCityTroopList(GameState.currentCity.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ARMY_CANCEL", "failed");
		}
	}
}
