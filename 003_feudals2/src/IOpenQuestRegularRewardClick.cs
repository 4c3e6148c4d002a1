namespace feudals2
{
	/// <summary>
	/// при клике открывает окно награды обычного квеста
	/// </summary>
	public class IOpenQuestRegularRewardClick : IClick
	{
		private int questId;

		public IOpenQuestRegularRewardClick (int questId)
		{
			this.questId = questId;
		}

		public void onClick()
		{
			QuestRegularRewardControl qrrc = ((QuestRegularRewardControl)ControlCollection.getInstance().getNamedControl("QuestRegularReward"));
			qrrc.show(questId);
		}
	}
}
