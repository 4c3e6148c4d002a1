namespace feudals2
{
	/// <summary>
	/// Иконка для показа(скрытия) окна с запросами на выдачу ресурсов из клановой казны.
	/// </summary>
	internal class IOpenPublicPurseRequestClick : IClick
	{
		private IClick parentClick;
		private int showType;
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenPublicPurseRequestClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}
		/// <summary>
		/// Действия при клике.
		/// </summary>
		public void onClick()
		{
			PostHelper.getClanMembers(GameState.currentUser.clanId);
			PublicPurseRequestControl ppgc = ((PublicPurseRequestControl)ControlCollection.getInstance().getNamedControl("PublicPurseRequest"));
			ppgc.show(this, parentClick, showType);
		}
	}
}
