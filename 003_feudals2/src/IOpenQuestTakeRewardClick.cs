namespace feudals2
{
	/// <summary>
	/// при клике открывает окно выбра лута
	/// </summary>
	public class IOpenQuestTakeRewardClick : IClick
	{
		private int questId;

		public IOpenQuestTakeRewardClick (int questId)
		{
			this.questId = questId;
		}

		public void onClick()
		{
			QuestTakeRewardControl qtrc = ((QuestTakeRewardControl)ControlCollection.getInstance().getNamedControl("QuestTakeReward"));
			qtrc.show(questId);
		}
	}
}
