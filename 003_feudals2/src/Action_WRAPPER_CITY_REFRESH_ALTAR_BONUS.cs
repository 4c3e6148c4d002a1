/*
 * Asks the server to refresh one altar bonus. create builds the action, queues request 46 with the
 * bonus id as text, and returns whether queuing succeeded. eventFinish then re-reads the user's
 * bonuses and the current city's resources.
 */
namespace feudals2
{
	// wrapper id 46 (PostHelper.refrashAltarBonus(bonusId) sends 46)
	public class Action_WRAPPER_CITY_REFRESH_ALTAR_BONUS : AbstractAction
	{
		public const int WRAPPER_ID = 46;

		internal int bonusId;

		internal Action_WRAPPER_CITY_REFRESH_ALTAR_BONUS(int bonusId) : base(WRAPPER_ID)
		{
			this.bonusId = bonusId;
		}

		public static bool create(int bonusId)
		{
			AbstractAction action = new Action_WRAPPER_CITY_REFRESH_ALTAR_BONUS(bonusId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// bonusId is sent as its decimal text, so 12 becomes "12".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, bonusId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getUserBonuses();
			PostHelper.getCityResources(GameState.currentCity.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CITY_REFRESH_ALTAR_BONUS", "failed");
		}
	}
}
