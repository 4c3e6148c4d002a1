using UnityEngine;
using feudals2;
using feudals2Exceptions;

namespace feudals2
{
    public class ICheckPromoNotificationQueueClick : IClick
    {
        public ICheckPromoNotificationQueueClick()
        {
        }

        public void onClick()
        {
            CommonHelper.checkPromoNotificationQueue();
        }

    }
}
