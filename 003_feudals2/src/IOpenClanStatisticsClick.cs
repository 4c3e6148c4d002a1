/*
 * Click handler that fetches clan hall totals (when clanHallId is positive) and clan members
 * through PostHelper, then shows the "ClanStatistics" control.
 */
namespace feudals2
{
	internal class IOpenClanStatisticsClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenClanStatisticsClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {

            // currentUser.clan must be non-null here. The hall call runs before the member call,
            // the reverse of the science handler's order.
            if (GameState.currentUser.clan.clanHallId > 0) 
                PostHelper.getTotalClanHall(GameState.currentUser.clan.clanHallId);
            PostHelper.getClanMembers(GameState.currentUser.clan.id);
            ClanStatisticsControl control = (ClanStatisticsControl)ControlCollection.getInstance().getNamedControl("ClanStatistics");
            control.show(this, parentClick, showType);
        }
    }
}
