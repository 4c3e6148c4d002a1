/*
 * Claims a quest reward. create queues request 230 with the quest id, and eventFinish re-reads the
 * user's quest list and the current city's resources.
 */
namespace feudals2
{
	// wrapper id 230 (PostHelper.questGetReward(questId) sends 230; DataLinks 230 (quests))
	public class Action_WRAPPER_QUEST_GET_REWARD : AbstractAction
	{
		public const int WRAPPER_ID = 230;

		internal int questId;

		internal Action_WRAPPER_QUEST_GET_REWARD(int questId) : base(WRAPPER_ID)
		{
			this.questId = questId;
		}

		public static bool create(int questId)
		{
			AbstractAction action = new Action_WRAPPER_QUEST_GET_REWARD(questId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, questId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getUserQuests();
			PostHelper.getCityResources(GameState.currentCity.id);
			// eventFinish and eventFailed both close the wait spinner window, so it is closed on
			// either outcome once one of them runs.
			CommonHelper.hideWaitSpinnerWindow();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_QUEST_GET_REWARD", "failed");
			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
