namespace feudals2
{
	/// <summary>
	/// различные иконки
	/// </summary>
	public class IOpenPremiumClick : IClick
	{
		private bool isInventory;
		private IClick parentClick;
		private int showType;
		private int category=2;
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parentClick">Родительский клик.</param>
		/// <param name="showType">Тип просморта</param>
		public IOpenPremiumClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parentClick">Родительский клик.</param>
		public IOpenPremiumClick(IClick parentClick,int category, bool isInventory, int showType)
		{
			this.category = category;
			this.isInventory = isInventory;
			this.parentClick = parentClick;
			this.showType = showType;
		}
		/// <summary>
		/// Событие клика. Показывает окно Premium.
		/// </summary>
		public void onClick()
		{
			if (this.category == -1)
			{
				this.category = 2;
			}
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
			PremiumControl pc = ((PremiumControl)ControlCollection.getInstance().getNamedControl("Premium"));
			pc.show(this, parentClick,category, isInventory, showType);
		}
	}
}
