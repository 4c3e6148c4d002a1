/*
 * Asks the server to grant the online bonus and then reloads the user's bonuses and online-bonus
 * state, doing the same on finish and on failure so the client view is refreshed either way.
 */
namespace feudals2
{
	public class Action_WRAPPER_USER_GET_ONLINE_BONUS : AbstractAction
	{

		internal Action_WRAPPER_USER_GET_ONLINE_BONUS() : base(32)
		{
		}

		public static bool create()
		{
			AbstractAction action = new Action_WRAPPER_USER_GET_ONLINE_BONUS();
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The current city's id is read here, so GameState.currentCity must be set before
			// create is called.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, GameState.currentCity.id + "");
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
			PostHelper.getUserOnlineBonus(GameState.currentUser.id);
		}

		public override void eventFailed()
		{
            PostHelper.getUserBonuses();
			PostHelper.getUserOnlineBonus(GameState.currentUser.id);
		}
	}

}
