/*
 * Hides the viewport and opens the quest completion window. This click and the parent click are
 * passed to the window so it can return to the caller.
 */
namespace feudals2
{
	/// <summary>
	/// при клике открывает окно выполнения квеста
	/// </summary>
	public class IOpenQuestCompleteClick : IClick
	{
		private int showType;
		private IClick parentClick;

		public IOpenQuestCompleteClick (IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}

		public void onClick()
		{
			ControlHelper.hideViewPort();
			QuestCompleteControl qcc = ((QuestCompleteControl)ControlCollection.getInstance().getNamedControl("QuestComplete"));
			qcc.show(this, parentClick,showType);
		}
	}
}
