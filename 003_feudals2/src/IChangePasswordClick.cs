/*
 * Sends a password change for the user, using the old and new passwords read from the password
 * control at click time.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IChangePasswordClick : IClick
    {
        private EnterPasswordControl cntrl;
        private int userId;

        public IChangePasswordClick(EnterPasswordControl cntrl, int userId)
        {
            this.cntrl = cntrl;
            this.userId = userId;
        }

        public void onClick()
        {
            Action_WRAPPER_CHANGE_PASSWORD.create(this.userId, this.cntrl.getOldPassword(), this.cntrl.getNewPassword());
        }

    }
}
