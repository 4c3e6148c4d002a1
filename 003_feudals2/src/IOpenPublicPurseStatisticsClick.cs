namespace feudals2
{
	/// <summary>
	/// Иконка для показа(скрытия) окна статистки ресурсов клановой казны.
	/// </summary>
	internal class IOpenPublicPurseStatisticsClick : IClick
	{
		private IClick parentClick;
		private int showType;
		private int userId = -1;
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenPublicPurseStatisticsClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenPublicPurseStatisticsClick(IClick parentClick, int userId, int showType)
		{
			this.parentClick = parentClick;
			this.userId = userId;
			this.showType = showType;
		}
		/// <summary>
		/// Действия при клике.
		/// </summary>
		public void onClick()
		{
			PublicPurseStatisticsControl ppsc = ((PublicPurseStatisticsControl)ControlCollection.getInstance().getNamedControl("PublicPurseStatistics"));
			ppsc.show(this, parentClick, userId, showType);
			if (userId < 0)
			{
				PostHelper.getClanMembers(GameState.currentUser.clanId);
			}
			else
			{
				ppsc.update();
			}
		}
	}
}
