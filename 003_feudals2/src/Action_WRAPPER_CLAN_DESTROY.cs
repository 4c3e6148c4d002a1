/*
 * Dissolves a clan by queuing request 141 with its id. On finish the user's clan fields are
 * cleared locally, and then the user's info is re-read from the server.
 */
namespace feudals2
{
	// wrapper id 141 (guess: DataLinks 141 (clanRole, clanId, clan))
	public class Action_WRAPPER_CLAN_DESTROY : AbstractAction
	{
		public const int WRAPPER_ID = 141;

		internal int clanId;

		internal Action_WRAPPER_CLAN_DESTROY(int clanId) : base(WRAPPER_ID)
		{
			this.clanId = clanId;
		}

		public static bool create(int clanId)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_DESTROY(clanId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, clanId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// GameState is changed directly here instead of waiting on getUserInfo, so clanId and
			// clanRang are 0 from this point on.
			GameState.currentUser.clanRang = 0;
			GameState.currentUser.clanId = 0;
			PostHelper.getUserInfo(GameState.currentUser.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_DESTROY", "failed");
		}
	}
}
