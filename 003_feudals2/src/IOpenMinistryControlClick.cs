namespace feudals2
{
	/// <summary>
	/// Иконка открывающая окно ministry.
	/// </summary>
	internal class IOpenMinistryControlClick : IClick
	{
		private BuildingInfo building;
		private IClick parentClick;
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenMinistryControlClick(IClick parentClick, BuildingInfo building)
		{
			this.parentClick = parentClick;
			this.building = building;
		}
		/// <summary>
		/// Событие клика. Показывает окно ministry.
		/// </summary>
		public void onClick()
		{
			ControlHelper.hideAllControls();
			MinistryControl mc = ((MinistryControl)ControlCollection.getInstance().getNamedControl("Ministry"));
			mc.show(this, parentClick, building);
		}
	}
}
