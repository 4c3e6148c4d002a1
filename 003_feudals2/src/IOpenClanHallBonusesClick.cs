/*
 * Click handler that calls PostHelper for the current user's clan members and bonuses, then shows
 * the "ClanHallBonuses" control.
 */
namespace feudals2
{
	internal class IOpenClanHallBonusesClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenClanHallBonusesClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            // This reads currentUser.clan.id, so clan must be non-null or a NullReferenceException
            // is thrown.
            PostHelper.getClanMembers(GameState.currentUser.clan.id);
            PostHelper.getClanBonuses(GameState.currentUser.clan.id);
            ClanHallBonusesControl control = (ClanHallBonusesControl)ControlCollection.getInstance().getNamedControl("ClanHallBonuses");
            control.show(this, parentClick, showType);
        }
    }
}
