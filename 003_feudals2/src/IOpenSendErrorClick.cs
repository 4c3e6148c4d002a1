/*
 * Shows the SendError control; it holds no state, so every instance behaves the same.
 */
using UnityEngine;

namespace feudals2
{
    internal class IOpenSendErrorClick : IClick
    {
        public void onClick()
        {
            var cntrl = (SendErrorControl)ControlCollection.getInstance().getNamedControl("SendError");
            cntrl.show();
        }
    }
}
