/*
 * Creates a clan from a name, a description and an avatar id by queuing request 140 with those
 * three values. eventFinish only re-reads the current user's info.
 */
namespace feudals2
{
	// wrapper id 140 (guess: DataLinks 140 (clanId, clanRole, clan, description, avatar, leaderId))
	public class Action_WRAPPER_CLAN_CREATE : AbstractAction
	{
		public const int WRAPPER_ID = 140;

		internal string name;
		internal string description;
		internal int avatarId;

		internal Action_WRAPPER_CLAN_CREATE(string name, string description, int avatarId) : base(WRAPPER_ID)
		{
			this.name = name;
			this.description = description;
			this.avatarId = avatarId;
		}

		public static bool create(string name, string description, int avatarId)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_CREATE(name, description, avatarId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// name and description are passed as given, and only avatarId is converted to text, so
			// 3 becomes "3".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, name, description, avatarId + "");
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
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_CREATE", "failed");
		}
	}
}
