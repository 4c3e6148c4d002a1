/*
 * Activates a clan-wide science by queuing request 82 with the clan id and science id. eventFinish
 * then queues two checks for that same pair, one for activation and one for cooldown.
 */
namespace feudals2
{
	// wrapper id 82 (guess: DataLinks 82 (activeUnionScience))
	public class Action_WRAPPER_UNIONSCIENCE_ACTIVATE : AbstractAction
	{
		public const int WRAPPER_ID = 82;

		internal int clanId;
		internal int scienceId;

		internal Action_WRAPPER_UNIONSCIENCE_ACTIVATE(int clanId, int scienceId) : base(WRAPPER_ID)
		{
			this.clanId = clanId;
			this.scienceId = scienceId;
		}

		public static bool create(int clanId, int scienceId)
		{
			AbstractAction action = new Action_WRAPPER_UNIONSCIENCE_ACTIVATE(clanId, scienceId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, clanId + "", scienceId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// Both checks use the stored ids, so they refer to exactly the science this action
			// activated.
			PostHelper.getUnionScienceActivateExists(clanId, scienceId);
			PostHelper.getUnionScienceCooldownExists(clanId, scienceId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_UNIONSCIENCE_ACTIVATE", "failed");
		}
	}
}
