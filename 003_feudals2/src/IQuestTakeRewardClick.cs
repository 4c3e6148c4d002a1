/*
 * Requests a quest's reward, hides the given control and shows the wait spinner window.
 */
namespace feudals2
{
    public class IQuestTakeRewardClick : IClick
    {
        private Control ctrl;
        private int questId;

        public IQuestTakeRewardClick(int questId, Control ctrl)
        {
            this.questId = questId;
            this.ctrl = ctrl;
        }

        public void onClick()
        {
            Action_WRAPPER_QUEST_GET_REWARD.create(questId);
			ctrl.hide();
			CommonHelper.showWaitSpinnerWindow();
        }
    }
}
