/*
 * Hands clan leadership to another member by queuing request 143 with the new leader's id. On
 * finish it re-reads the current user's info and the member list of the user's clan. Both ids come
 * from GameState at that moment and are not stored on the action.
 */
namespace feudals2
{
	// wrapper id 143 (guess: DataLinks 143 (clanRole))
	public class Action_WRAPPER_CLAN_CHANGE_LEADER : AbstractAction
	{
		public const int WRAPPER_ID = 143;

		internal int newLeaderId;

		internal Action_WRAPPER_CLAN_CHANGE_LEADER(int newLeaderId) : base(WRAPPER_ID)
		{
			this.newLeaderId = newLeaderId;
		}

		public static bool create(int newLeaderId)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_CHANGE_LEADER(newLeaderId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, newLeaderId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getUserInfo(GameState.currentUser.id);
			PostHelper.getClanMembers(GameState.currentUser.clanId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_CHANGE_LEADER", "failed");
		}
	}
}
