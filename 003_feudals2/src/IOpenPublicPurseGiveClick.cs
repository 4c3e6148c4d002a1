namespace feudals2
{
	/// <summary>
	/// Иконка для показа(скрытия) окна для выдачи игроку ресурсов из казны.
	/// </summary>
	internal class IOpenPublicPurseGiveClick : IClick
	{
		private int showType;
		private IClick parentClick;
		private int userId = -1;
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenPublicPurseGiveClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenPublicPurseGiveClick(IClick parentClick, int userId, int showType)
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
			PostHelper.getClanCallHelpResources(GameState.currentUser.clanId);
			PublicPurseGiveControl ppgc = ((PublicPurseGiveControl)ControlCollection.getInstance().getNamedControl("PublicPurseGive"));
			ppgc.show(this, parentClick, userId, showType);
			if (userId < 0)
			{
				PostHelper.getClanMembers(GameState.currentUser.clanId);
			}
			else
			{
				ppgc.update();
			}
		}
	}
}
