/*
 * Opens the clan public purse window after requesting the clan members. It also requests the
 * totals of the clan hall when the clan has one.
 */
namespace feudals2
{
	/// <summary>
	/// Иконка для показа(скрытия) ресурсов клановой казны.
	/// </summary>
	internal class IOpenPublicPurseClick : IClick
	{
		private IClick parentClick;
		private int showType;
		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenPublicPurseClick(IClick parentClick, int showType)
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
			int clanHallId = GameState.currentUser.clan.clanHallId;
			PublicPurseControl ppc = ((PublicPurseControl)ControlCollection.getInstance().getNamedControl("ClanPublicPurse"));
			ppc.show(this, this.parentClick, showType);
			// A hall id of 0 or -1 means there is no hall. In that case nothing is requested for a
			// hall, and the window is refreshed right away from the current state.
			if (clanHallId != -1 && clanHallId != 0)
			{
				PostHelper.getTotalClanHall(clanHallId);
			}
			else
			{
				ppc.update();
			}
		}
	}
}
