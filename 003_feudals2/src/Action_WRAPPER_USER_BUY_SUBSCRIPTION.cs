/*
 * Queues a server request to buy a subscription; create returns false when the action is not
 * registered or the queued key is below 1, and both outcome handlers do nothing.
 */
namespace feudals2
{
	public class Action_WRAPPER_USER_BUY_SUBSCRIPTION : AbstractAction
	{
		internal int subscriptionId;

		internal Action_WRAPPER_USER_BUY_SUBSCRIPTION(int subscriptionId) : base(23)
		{
			this.subscriptionId = subscriptionId;
		}

		public static bool create(int subscriptionId)
		{
			AbstractAction action = new Action_WRAPPER_USER_BUY_SUBSCRIPTION(subscriptionId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The id goes out as a decimal string, so 7 becomes "7", the only argument after the
			// wrapper id.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, subscriptionId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
        }

		public override void eventFailed()
		{
        }
	}

}
