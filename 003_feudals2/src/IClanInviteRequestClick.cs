/*
 * Sends a request to join the given clan through PostHelper.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IClanInviteRequestClick : IClick
    {
        private int clanId;

        public IClanInviteRequestClick(int clanId)
        {
            this.clanId = clanId;
        }

        public void onClick()
        {
            PostHelper.inviteRequestClan(clanId);
        }


    }
}
