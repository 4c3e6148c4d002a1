/*
 * Asks clan members for resource help. create queues request 164 with the clan id and the
 * resources object serialized to JSON text. eventFinish re-reads the clan's open help calls.
 */
namespace feudals2
{
	// wrapper id 164 (guess: clan block 140-167, a free id)
	public class Action_WRAPPER_CLAN_CALL_RESOURCES : AbstractAction
	{
		public const int WRAPPER_ID = 164;

		internal int clanId;
		internal JSONObject resources;

		internal Action_WRAPPER_CLAN_CALL_RESOURCES(int clanId, JSONObject resources) : base(WRAPPER_ID)
		{
			this.clanId = clanId;
			this.resources = resources;
		}

		public static bool create(int clanId, JSONObject resources)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_CALL_RESOURCES(clanId, resources);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// resources must not be null. ToString is called on it after the action object is
			// already built, so a null throws here instead of returning false.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, clanId + "", resources.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getClanCallHelpResources(clanId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_CALL_RESOURCES", "failed");
		}
	}
}
