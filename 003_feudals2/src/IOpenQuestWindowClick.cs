/*
 * Opens the quest window for a single quest, hiding all other controls first.
 */
namespace feudals2
{
	/// <summary>
	/// при клике открывает окно квеста
	/// </summary>
	public class IOpenQuestWindowClick : IClick
	{
		private int questId;
	 	private IClick parentClick;
		
		public IOpenQuestWindowClick (IClick parentClick, int questId)
		{
			this.parentClick = parentClick;
			this.questId = questId;
		}
		
		/// <summary>
		/// Without an explicit id, the quest is read from GameState.recommendedQuestId when the
		/// object is constructed, not when it is clicked.
		/// </summary>
		public IOpenQuestWindowClick(IClick parentClick)
		{
			this.parentClick = parentClick;
			this.questId = GameState.recommendedQuestId;
		}

		public void onClick()
		{
			ControlHelper.hideAllControls();
			QuestWindowControl qwc = ((QuestWindowControl)ControlCollection.getInstance().getNamedControl("QuestWindow"));
			qwc.show(this, parentClick, questId);
		}
	}
}
