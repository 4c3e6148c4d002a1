/*
 * Activates a clan bonus for one ministry type. create queues request 163 with the clan id and the
 * ministry type as two text arguments. eventFinish re-reads that clan's bonuses using the stored
 * clanId.
 */
namespace feudals2
{
	// wrapper id 163 (guess: clan block 140-167, a free id)
	public class Action_WRAPPER_CLAN_BONUS_ACTIVATE : AbstractAction
	{
		public const int WRAPPER_ID = 163;

		internal int clanId;
		internal int ministryType;

		internal Action_WRAPPER_CLAN_BONUS_ACTIVATE(int clanId, int ministryType) : base(WRAPPER_ID)
		{
			this.clanId = clanId;
			this.ministryType = ministryType;
		}

		public static bool create(int clanId, int ministryType)
		{
			AbstractAction action = new Action_WRAPPER_CLAN_BONUS_ACTIVATE(clanId, ministryType);
			// If the registered flag is false, no request is queued and the caller gets false.
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, clanId + "", ministryType + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getClanBonuses(clanId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CLAN_BONUS_ACTIVATE", "failed");
		}
	}
}
