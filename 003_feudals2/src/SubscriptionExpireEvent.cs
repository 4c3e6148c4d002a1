/*
 * Removes a subscription from the current user once its expiry time is reached, with that time
 * converted from seconds to milliseconds.
 */
using System.Collections.Generic;

namespace feudals2
{
    public class SubscriptionExpireEvent : GameEvent
    {
        private UserSubscription sub;

        public SubscriptionExpireEvent(UserSubscription subscription)
        {
            sub = subscription;
            finishTime = sub.expire * 1000;
        }

        public override void execute()
        {
            GameState.currentUser.subscriptions.Remove(sub);
            // For the Prolong and Free types, expiry also sets the user's queue length to zero.
            if(sub.id == (int)SubscriptionType.Prolong || sub.id == (int)SubscriptionType.Free)
            {
                GameState.currentUser.queueLength = 0;
            }
        }
        
        public virtual void interrupt()
        {

        }
    }
}
