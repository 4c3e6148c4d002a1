/*
 * Click handler for the clan invite list, shown in the "ClanInviteList" control only when the
 * user's clanId is non-zero. The fresh-open constructor calls PostHelper.getClanInvites before
 * showing. The other two constructors carry a selected user and a page, and instead call update on
 * the control after show. Without a clan, the handler only logs an error.
 */
using UnityEngine;

namespace feudals2
{
	internal class IOpenClanInviteListClick : IClick
    {
        /// <summary>
        /// Defaults for a fresh open: no selected user, page 1, and a new invites request on click.
        /// </summary>
        private int selectedUser = -1;
        private bool needUpdate = true;
        private int page = 1;
        private int showType;
        IClick parentClick;

        public IOpenClanInviteListClick(IClick parentClick, int showType) {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        /// <summary>
        /// Keeps the default page of 1 while marking the click as a redisplay.
        /// </summary>
        public IOpenClanInviteListClick(IClick parentClick, int selectedUser, int showType)
        {
            this.selectedUser = selectedUser;
            this.needUpdate = false;

            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenClanInviteListClick(IClick parentClick, int selectedUser, int page, int showType)
        {
            this.selectedUser = selectedUser;
            this.page = page;
            this.needUpdate = false;

            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            int clanId = GameState.currentUser.clanId;
            if (clanId != 0)
            {
                ClanInviteListControl control = (ClanInviteListControl)ControlCollection.getInstance().getNamedControl("ClanInviteList");
                if (needUpdate)
                {
                    PostHelper.getClanInvites();
                    control.show(this, parentClick, selectedUser, page, showType);
                }
                else
                {
                    // update runs only after show has received the selection and page.
                    control.show(this, parentClick, selectedUser, page, showType);
                    control.update();
                }
            }
            else
            {
                Log.e("Вы не состоите в клане");
            }
        }
    }
}
