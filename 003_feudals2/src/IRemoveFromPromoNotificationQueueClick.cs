/*
 * Removes the promo notification from its queue, passing through the needCheck flag chosen when
 * the click was built.
 */
namespace feudals2
{
    public class IRemoveFromPromoNotificationQueueClick : IClick
    {
        private bool needCheck = false;

        public IRemoveFromPromoNotificationQueueClick(bool needCheck)
        {
            this.needCheck = needCheck;
        }

        public void onClick()
        {
            CommonHelper.removePromoNotificationFromQueue(needCheck);
        }
    }
}
