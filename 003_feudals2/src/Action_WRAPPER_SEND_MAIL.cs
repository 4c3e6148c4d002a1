/*
 * Sends a mail either to a user id or to a user name, and create picks the request form from
 * userName. eventFinish updates the user's mail flags and re-reads the latest message chain for
 * userId.
 */
namespace feudals2
{
	// wrapper id 90 (PostHelper.sendMail sends 90: (whom, message), or (-1, message, userName) by name)
	public class Action_WRAPPER_SEND_MAIL : AbstractAction
	{
		public const int WRAPPER_ID = 90;

		internal string userName;
		internal int userId;
		internal string text;

		internal Action_WRAPPER_SEND_MAIL(string userName, int userId, string text) : base(WRAPPER_ID)
		{
			this.userName = userName;
			this.userId = userId;
			this.text = text;
		}

		public static bool create(string userName, int userId, string text)
		{
			AbstractAction action = new Action_WRAPPER_SEND_MAIL(userName, userId, text);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// A null userName sends (userId, text). Any non-null name, even an empty string, sends
			// ("-1", text, userName).
			action.RequestKey = userName == null
				? PostHelper.queRequest(action.WrapperId, userId + "", text)
				: PostHelper.queRequest(action.WrapperId, "-1", text, userName);
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			GameState.currentUser.sendingMail = false;
			GameState.currentUser.successfullyMailSent = true;
			PostHelper.getMessageChain(userId, CommonConstants.CHAIN_LAST, 0);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_SEND_MAIL", "failed");
			// Only sendingMail is cleared on failure; successfullyMailSent keeps its previous
			// value.
			GameState.currentUser.sendingMail = false;
		}
	}
}
