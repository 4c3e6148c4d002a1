/*
 * Keeps a clan id and a user id and, on a click, passes both to PostHelper to accept a clan
 * invitation.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IAcceptClanInviteClick : IClick
    {
        private int clanId;
        private int userId;
        
        public IAcceptClanInviteClick(int clanId, int userId)
        {
            this.clanId = clanId;
            this.userId = userId;
        }
        
        public void onClick()
        {
            PostHelper.requestInviteAccept(clanId, userId);
        }
        
        
    }
}
