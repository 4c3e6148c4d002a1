/*
 * Click handler that calls PostHelper.clanUpdateLastReadNews when the user has a clan, then always
 * shows the "ClanNews" control. The news call always runs before the control is shown.
 */
namespace feudals2
{
	internal class IOpenClanNewsClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenClanNewsClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            if (GameState.currentUser.clanId != 0)
            {
                PostHelper.clanUpdateLastReadNews();
            }
            ClanNewsControl control = (ClanNewsControl)ControlCollection.getInstance().getNamedControl("ClanNews");
            control.show(this, parentClick, showType);
        }
    }
}
