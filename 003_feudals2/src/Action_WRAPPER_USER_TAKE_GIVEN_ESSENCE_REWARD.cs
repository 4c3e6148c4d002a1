/*
 * Claims a given essence reward for the current city by queuing a request with that city's id;
 * both outcome handlers only write a debug log line, so no resources or other state are refreshed
 * here.
 */
namespace feudals2
{
	public class Action_WRAPPER_USER_TAKE_GIVEN_ESSENCE_REWARD : AbstractAction
	{
		/// <summary>
		/// The constructor is private, so create is the only way to start this action.
		/// </summary>
		private Action_WRAPPER_USER_TAKE_GIVEN_ESSENCE_REWARD() : base(35)
		{
		}

		public static bool create()
		{
			AbstractAction abstractAction = new Action_WRAPPER_USER_TAKE_GIVEN_ESSENCE_REWARD();
			if (!abstractAction.registered)
			{
				abstractAction.processEventFailed();
				return false;
			}
			abstractAction.RequestKey = PostHelper.queRequest(abstractAction.WrapperId, string.Concat(GameState.currentCity.id));
			if (abstractAction.RequestKey < 1)
			{
				abstractAction.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFailed()
		{
			Log.d("Action_WRAPPER_USER_TAKE_GIVEN_ESSENCE_REWARD FAILED");
		}

		public override void eventFinish()
		{
			Log.d("Action_WRAPPER_USER_TAKE_GIVEN_ESSENCE_REWARD OK - need update resources!!!");
		}
	}
}
