namespace feudals2
{
	/// <summary>
	/// Иконка для показа(скрытия) квестов.
	/// </summary>
	public class IOpenQuestClick : IClick
	{
		private int showType;
		private IClick parentClick;
		/// <summary>
		/// Конструктор.
		/// </summary>
        /// <param name="parentClick">Родительский клик.</param>
        /// <param name="showType">Тип окна.</param>
		public IOpenQuestClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}
		/// <summary>
		/// Действия при клике.
		/// </summary>
		public void onClick()
		{
			QuestControl qc = ((QuestControl)ControlCollection.getInstance().getNamedControl("Quests"));
			qc.show(this, parentClick, showType);
		}
	}
}
