/*
 * Click handler that calls PostHelper.getCityInfo with the clan hall id of the user's clan, then
 * shows the "GiveResToClan" control with this click and its parent.
 */
namespace feudals2
{
	internal class IOpenGiveResToClanClick : IClick
    {
        private IClick parentClick;
        public IOpenGiveResToClanClick(IClick parentClick)
        {
            this.parentClick = parentClick;
        }

        public void onClick()
        {
            PostHelper.getCityInfo(GameState.currentUser.clan.clanHallId);
            GiveResToClanControl control = (GiveResToClanControl)ControlCollection.getInstance().getNamedControl("GiveResToClan");
            control.show(this, parentClick);
        }
    }
}
