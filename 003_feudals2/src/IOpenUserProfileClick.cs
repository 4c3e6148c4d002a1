/*
 * Opens the UserProfile1 control for a user after requesting their info. For the current user it
 * first points GameState.targetUser at them. For anyone else it clears targetUser and also
 * requests the user's achievements.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenUserProfileClick : IClick
    {
        private IClick parentClick;
        private int showType;

        private int userId = -1;

        public IOpenUserProfileClick(IClick parentClick, int userId, int showType)
        {
            this.userId = userId;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            if (userId == GameState.currentUser.id)
            {
                GameState.targetUser = GameState.currentUser;
                PostHelper.getUserInfo(userId);
            }
            else
            {
                GameState.targetUser = null;
                // Achievements are requested only for users other than the current one.
                PostHelper.getUserAchievements(userId);
                PostHelper.getUserInfo(userId);
            }

            var cntrl = (UserProfileControl) ControlCollection.getInstance().getNamedControl("UserProfile1");
            cntrl.show(this, parentClick, showType);
        }
    }
}
