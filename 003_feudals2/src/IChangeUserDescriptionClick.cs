/*
 * Saves the profile text from the control as the user's description, keeping the user's current
 * gender and email.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IChangeUserDescriptionClick : IClick
    {
        private UserProfileControl cntrl;
        public IChangeUserDescriptionClick(UserProfileControl cntrl)
        {
            this.cntrl = cntrl;
        }

        public void onClick()
        {
            PostHelper.setUserInfo(GameState.currentUser.gender, cntrl.getInput(), GameState.currentUser.email);
        }

    }
}
