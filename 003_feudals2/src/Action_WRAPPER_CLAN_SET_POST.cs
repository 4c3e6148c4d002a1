/*
 * Assigns a clan post to a member by queuing request 162 with the user id and the post id.
 * eventFinish then re-reads both the members and the bonuses of the current user's clan.
 */
namespace feudals2
{
	// wrapper id 162 (PostHelper.clanSetPost(userId, postId) sends 162)
	public class Action_WRAPPER_CLAN_SET_POST : AbstractAction
	{
		public const int WRAPPER_ID = 162;

		internal int userId;
		internal int postId;

		internal Action_WRAPPER_CLAN_SET_POST(int userId, int postId) : base(WRAPPER_ID)
		{
			this.userId = userId;
			this.postId = postId;
		}

		public static bool create(int userId, int postId)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_SET_POST(userId, postId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, userId + "", postId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// Both refreshes use GameState.currentUser.clanId, not an id stored on this action.
			PostHelper.getClanMembers(GameState.currentUser.clanId);
			PostHelper.getClanBonuses(GameState.currentUser.clanId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_SET_POST", "failed");
		}
	}
}
