/*
 * Activates the room bonus of one city by queuing request 64 with the city id. eventFinish then
 * re-reads that city's room bonus and resources using the stored cityId, and hides the wait
 * spinner.
 */
namespace feudals2
{
	// wrapper id 64 (PostHelper.activateRoomBonus() sends 64 with the city; DataLinks 64)
	public class Action_WRAPPER_ROOM_BONUS_ACTIVATE : AbstractAction
	{
		public const int WRAPPER_ID = 64;

		internal int cityId;

		internal Action_WRAPPER_ROOM_BONUS_ACTIVATE(int cityId) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
		}

		public static bool create(int cityId)
		{
			AbstractAction action = new Action_WRAPPER_ROOM_BONUS_ACTIVATE(cityId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityRoomBonus(cityId);
			PostHelper.getCityResources(cityId);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ROOM_BONUS_ACTIVATE", "failed");
			// The spinner is hidden on failure as well, as in eventFinish.
			CommonHelper.hideWaitSpinner();
		}
	}
}
