/*
 * Declines a clan invite request for a user, then requests the clan invite list again so it
 * reflects the change.
 */
using UnityEngine;

namespace feudals2
{
    internal class IRequestInviteDeclineClick : IClick
    {
        private int clanId;
        private int userId;

        public IRequestInviteDeclineClick(int clanId, int userId)
        {
            this.clanId = clanId;
            this.userId = userId;
        }

        public void onClick()
        {
            PostHelper.requestInviteDecline(clanId, userId);
            PostHelper.getClanInvite();
        }
    }
}
