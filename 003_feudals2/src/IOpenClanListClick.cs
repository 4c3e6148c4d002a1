/*
 * Click handlers for the member list of the user's own clan. IOpenClanListClick shows "ClanList"
 * only when clanId is non-zero. On a fresh open it calls PostHelper.getClanMembers before show;
 * when reopened with a selection, it calls update after show. Without a clan it logs an error
 * instead. IOpenClanMeClick calls getClanMembers unconditionally and shows "ClanMe".
 */
namespace feudals2
{
	internal class IOpenClanListClick : IClick
    {
        private int selectedUser = -1;
        private bool needUpdate = true;
        private int page = 1;
        private int showType;
        IClick parentClick;
        /// <summary>
        /// Public fields that, together with clanPost, are passed unchanged to the control on both
        /// paths. Only the six-argument constructor sets them; otherwise they stay 1 and null.
        /// </summary>
        public int popaptype = 1;
        public ClanPost clanPost;

        public IOpenClanListClick(IClick parentClick, int showType) {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        /// <summary>
        /// Marks the click as a redisplay without giving a page, so page stays 1.
        /// </summary>
        public IOpenClanListClick(IClick parentClick, int selectedUser, int showType)
        {
            this.selectedUser = selectedUser;
            this.needUpdate = false;

            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenClanListClick(IClick parentClick, int selectedUser, int page, int showType, int popaptype, ClanPost clanPost)
        {
            this.selectedUser = selectedUser;
            this.page = page;
            this.needUpdate = false;

            this.parentClick = parentClick;
            this.showType = showType;
            this.popaptype = popaptype;
            this.clanPost = clanPost;
        }

        public void onClick()
        {
            int clanId = GameState.currentUser.clanId;
            if (clanId != 0)
            {
                ClanListControl control = (ClanListControl)ControlCollection.getInstance().getNamedControl("ClanList");
                // true only for the two-argument constructor, which is the only path that calls
                // getClanMembers.
                if (needUpdate)
                {
                    PostHelper.getClanMembers(clanId);
                    control.show(this, parentClick, selectedUser, page, showType, popaptype, clanPost);
                }
                else
                {
                    control.show(this, parentClick, selectedUser, page, showType, popaptype, clanPost);
                    control.update();
                }
            }
            else
            {
                Log.e("Вы не состоите в клане");
            }
        }
    }

    /// <summary>
    /// Unlike the list handler, this does not check clanId, so getClanMembers receives 0 when the
    /// user has no clan.
    /// </summary>
    public class IOpenClanMeClick : IClick
    {
        private int showType;
        IClick parentClick;

        public IOpenClanMeClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            PostHelper.getClanMembers(GameState.currentUser.clanId);
            ClanMeControl control = (ClanMeControl)ControlCollection.getInstance().getNamedControl("ClanMe");
            control.show(this, parentClick, showType);
        }
    }
}
