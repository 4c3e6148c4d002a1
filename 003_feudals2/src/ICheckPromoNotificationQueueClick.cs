/*
 * Asks CommonHelper to check the promo notification queue when clicked.
 */
using UnityEngine;
using feudals2;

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
