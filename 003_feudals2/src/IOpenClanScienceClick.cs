/*
 * Click handler that calls PostHelper for the user's clan members and, when the clan has a hall,
 * the hall totals. It then shows the "ClanSciences" control with the category given at
 * construction.
 */
namespace feudals2
{
	internal class IOpenClanScienceClick : IClick
    {
        private IClick parentClick;
        private int category;
        private int showType;

        public IOpenClanScienceClick(IClick parentClick, int category, int showType)
        {
            this.category = category;
            this.parentClick = parentClick;
            this.showType = showType;
        }
        public void onClick()
        {
            PostHelper.getClanMembers(GameState.currentUser.clan.id);
            // A clanHallId of 0 or below means no hall, so that call is skipped.
            if (GameState.currentUser.clan.clanHallId > 0)
                PostHelper.getTotalClanHall(GameState.currentUser.clan.clanHallId);
            ClanScienceControl control = (ClanScienceControl)ControlCollection.getInstance().getNamedControl("ClanSciences");
            control.show(this, parentClick, category, showType);
        }
    }
}
