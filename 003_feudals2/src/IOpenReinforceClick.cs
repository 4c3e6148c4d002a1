namespace feudals2
{
	/// <summary>
	/// Иконка, отображающая окно с подкреплениями.
	/// </summary>
	internal class IOpenReinforceClick : IClick
	{
		private int viewMode;
		private int showType;
		private IClick parentClick;
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="parentClick">Родительский клик.</param>
		/// <param name="viewMode">Тип отображения в окне</param>
		public IOpenReinforceClick(IClick parentClick, int viewMode, int showType)
		{
			this.parentClick = parentClick;
			this.viewMode = viewMode;
			this.showType = showType;
		}
		/// <summary>
		/// Событие клика. Отображает окно Reinforce.
		/// </summary>
		public void onClick()
		{
			if (parentClick == null)
			{
				ControlHelper.hideAllControls();
			}
            PostHelper.getCityReinforce(GameState.currentCity.id);
			ReinforceControl rc = ((ReinforceControl)ControlCollection.getInstance().getNamedControl("Reinforces"));
			rc.setViewMode(viewMode);
			rc.show(this, parentClick, showType);
		}
	}
}
