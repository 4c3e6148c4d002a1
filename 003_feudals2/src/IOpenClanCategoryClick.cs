/*
 * Click handler that sends a clan button to one of two controls, depending on whether the current
 * user has a clan. It can call PostHelper.leaveClan first.
 */
namespace feudals2
{
	internal class IOpenClanCategoryClick : IClick
    {
        IClick parentClick;
        /// <summary>
        /// Only the three-argument constructor sets this; the two-argument one leaves it false.
        /// </summary>
        bool leaveClan = false;
        int showType;

        public IOpenClanCategoryClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenClanCategoryClick(IClick parentClick, bool leaveClan, int showType)
        {
            this.parentClick = parentClick;
            this.leaveClan = leaveClan;
            this.showType = showType;
        }

        public void onClick()
        {
            if (leaveClan)
                PostHelper.leaveClan();
            // This check runs after the optional leaveClan call, so any change that call makes to
            // clanId affects the choice. A clanId of 0 selects the "ClanJoin" path, which first
            // calls getClanInvite.
            if (GameState.currentUser.clanId != 0)
            {
                ClanCategoryControl control = (ClanCategoryControl)ControlCollection.getInstance().getNamedControl("CategoryClan");
                control.show(this, parentClick, showType);
            }
            else
            {
                PostHelper.getClanInvite();
                ClanJoinControl control = (ClanJoinControl)ControlCollection.getInstance().getNamedControl("ClanJoin");
                control.show(this, parentClick, showType);
            }
        }
    }
}
