/*
 * Tries to create a clan with the stored name, description and avatar. The avatar window is closed
 * only if the create call returns true.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICreateClanClick : IClick
    {
        private string clanName;
        private int avatarId;
        private string description;

        public ICreateClanClick(string clanName, string description, int avatarId)
        {
            this.clanName = clanName;
            this.description = description;
            this.avatarId = avatarId;
        }

        public void onClick()
        {
            if (Action_WRAPPER_CLAN_CREATE.create(clanName, description, avatarId)) 
            {
                ControlCollection.getInstance().getNamedControl("AvatarChange").hide();
                ControlHelper.showNormalState();
            }
        }

    }
}
