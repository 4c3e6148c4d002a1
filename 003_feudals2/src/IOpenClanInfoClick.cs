/*
 * Click handler that shows the "ClanInfo" control either for another clan or for the user's own
 * clan. It chooses by targetClanId and tells the control which case applies through the bool
 * argument.
 */
namespace feudals2
{
	internal class IOpenClanInfoClick : IClick
    {
        private IClick parentClick;
        private int showType;
        /// <summary>
        /// -1 means no target clan; the two-argument constructor keeps this value.
        /// </summary>
        private int targetClanId = -1;

        public IOpenClanInfoClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenClanInfoClick(IClick parentClick, int targetClanId, int showType)
        {
            this.parentClick = parentClick;
            this.targetClanId = targetClanId;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanInfoControl control = (ClanInfoControl)ControlCollection.getInstance().getNamedControl("ClanInfo");
            // Any id of 0 or below falls to the own-clan branch. That branch passes true and also
            // requests the clan ratings, plus the hall totals when the clan has a hall.
            if (targetClanId > 0)
            {
                PostHelper.getClanInfo(targetClanId);
                control.show(this, parentClick, false, showType);
            }
            else
            {
                PostHelper.getClanRatingAll(2);
                PostHelper.getClanInfo(GameState.currentUser.clanId);
                if (GameState.currentUser.clan.clanHallId > 0)
                    PostHelper.getTotalClanHall(GameState.currentUser.clan.clanHallId);
                control.show(this, parentClick, true, showType);
            }
        }
    }
}
