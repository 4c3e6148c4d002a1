/*
 * Starts a respect contract by queuing request 250 with the contract id. On finish the user's list
 * of respect contracts is re-read.
 */
namespace feudals2
{
	// wrapper id 250 (guess: respect block, before 251 (PostHelper.takeRespect))
	public class Action_WRAPPER_RESPECT_CONTRACT_START : AbstractAction
	{
		public const int WRAPPER_ID = 250;

		/// <summary>
		/// contractId is only sent in the request; eventFinish does not use it.
		/// </summary>
		internal int contractId;

		internal Action_WRAPPER_RESPECT_CONTRACT_START(int contractId) : base(WRAPPER_ID)
		{
			this.contractId = contractId;
		}

		public static bool create(int contractId)
		{
			AbstractAction action = new Action_WRAPPER_RESPECT_CONTRACT_START(contractId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, contractId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getUserRespectContracts();
			// The plain wait spinner is hidden in both eventFinish and eventFailed, so it stays up
			// after neither outcome.
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_RESPECT_CONTRACT_START", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
