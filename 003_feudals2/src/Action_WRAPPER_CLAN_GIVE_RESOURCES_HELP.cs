/*
 * Sends resources to a clan member who asked for help. create queues request 165 with the member's
 * user id and the resources as JSON text. eventFinish refreshes the current city's resources and
 * the help calls of the current user's clan.
 */
namespace feudals2
{
	// wrapper id 165 (guess: clan block 140-167, a free id)
	public class Action_WRAPPER_CLAN_GIVE_RESOURCES_HELP : AbstractAction
	{
		public const int WRAPPER_ID = 165;

		internal int userId;
		internal JSONObject resources;

		internal Action_WRAPPER_CLAN_GIVE_RESOURCES_HELP(int userId, JSONObject resources) : base(WRAPPER_ID)
		{
			this.userId = userId;
			this.resources = resources;
		}

		public static bool create(int userId, JSONObject resources)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_GIVE_RESOURCES_HELP(userId, resources);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// A null resources object throws at ToString here instead of making create return
			// false.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, userId + "", resources.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityResources(GameState.currentCity.id);
			PostHelper.getClanCallHelpResources(GameState.currentUser.clanId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_GIVE_RESOURCES_HELP", "failed");
		}
	}
}
