/*
 * Queues a password change for a user, sending the old and new passwords. On finish it replaces
 * the stored auth data with the same login and the new password.
 */
namespace feudals2
{
	// wrapper id 15 (guess: user/account block 10-19, a free id)
	public class Action_WRAPPER_CHANGE_PASSWORD : AbstractAction
	{
		public const int WRAPPER_ID = 15;

		internal int userId;
		internal string oldPassword;
		/// <summary>
		/// oldPassword is only sent as an argument, while newPassword is also used by eventFinish.
		/// </summary>
		internal string newPassword;

		internal Action_WRAPPER_CHANGE_PASSWORD(int userId, string oldPassword, string newPassword) : base(WRAPPER_ID)
		{
			this.userId = userId;
			this.oldPassword = oldPassword;
			this.newPassword = newPassword;
		}

		public static bool create(int userId, string oldPassword, string newPassword)
		{
			AbstractAction action = new Action_WRAPPER_CHANGE_PASSWORD(userId, oldPassword, newPassword);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// Both passwords are passed exactly as given, after the user id.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, userId + "", oldPassword, newPassword);
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// A new AuthData replaces the old object rather than changing it. Because it reads
			// GameState.authData.Login, authData must be set when this runs.
			GameState.authData = new AuthData(GameState.authData.Login, newPassword);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CHANGE_PASSWORD", "failed");
		}
	}
}
