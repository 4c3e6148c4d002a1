/*
 * Click handler that calls PostHelper for the clan's members and bonuses and for the clan hall's
 * building queue, then shows the "MinistryBuild" control.
 */
namespace feudals2
{
	internal class IOpenMinistryBuildClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenMinistryBuildClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            PostHelper.getClanMembers(GameState.currentUser.clan.id);
            PostHelper.getClanBonuses(GameState.currentUser.clan.id);
            // Uses currentUser.clanHall rather than clan.clanHallId as the other clan handlers do,
            // so clanHall must be non-null.
            PostHelper.getBuildingQueue(GameState.currentUser.clanHall.id);
            MinistryBuildControl control = (MinistryBuildControl)ControlCollection.getInstance().getNamedControl("MinistryBuild");
            control.show(this, parentClick, showType);
        }
    }
}
