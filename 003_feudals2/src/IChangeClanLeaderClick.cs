/*
 * Sends the request that makes the given member id the new clan leader.
 */
using feudals2;

namespace feudals2
{
    class IChangeClanLeaderClick : IClick
    {
        int newLeaderId;

        public IChangeClanLeaderClick(int newLeaderId) 
        {
            this.newLeaderId = newLeaderId;
        }

        public void onClick()
        {
            Action_WRAPPER_CLAN_CHANGE_LEADER.create(newLeaderId);
        }

    }
}
