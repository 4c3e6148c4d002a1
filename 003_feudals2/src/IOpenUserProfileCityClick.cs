/*
 * Opens the UserProfile2 control for a user's cities after requesting that user's city list. Each
 * constructor fixes which user and header mode the control receives.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenUserProfileCityClick : IClick
    {
        private bool selfHeader = false;
        private int showType;
        private IClick parentClick;

        private int userId = -1;

        /// <summary>
        /// Always targets the current user; selfHeader comes from the caller.
        /// </summary>
        public IOpenUserProfileCityClick(IClick parentClick, bool selfHeader, int showType)
        {
            this.selfHeader = selfHeader;
            this.userId = GameState.currentUser.id;
            this.parentClick = parentClick;
            this.showType = showType;
        }
			
        /// <summary>
        /// Targets any user id and always sets selfHeader to true.
        /// </summary>
        public IOpenUserProfileCityClick(IClick parentClick, int userId, int showType)
        {
            this.selfHeader = true;
            this.userId = userId;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            // For the current user GameState.targetUser is set directly. For anyone else it is
            // cleared to null, so a previously viewed user is not kept as the target. Both
            // branches request the city list.
            if (userId == GameState.currentUser.id)
            {
                GameState.targetUser = GameState.currentUser;
                PostHelper.getCityList(userId);
            } 
            else
            {
                GameState.targetUser = null;
                PostHelper.getCityList(userId);
            }
				
            var cntrl = (UserProfileCityControl)ControlCollection.getInstance().getNamedControl("UserProfile2");
            cntrl.show(this, parentClick, selfHeader, showType, userId);
        }
    }
}
