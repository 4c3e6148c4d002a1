/*
 * Ties an event to a subscription's expiry, with the expiry read in seconds and scaled to
 * milliseconds before it is compared with server time. When it runs, it finds the subscription by
 * name in the current user's list and returns early if more than a day still remains.
 */
namespace feudals2
{
    public class SubscriptionDayRemain : GameEvent
    {
        private string subscriptionName;

        public SubscriptionDayRemain(UserSubscription sub)
        {
            subscriptionName = sub.subscription.name;
            long longtosub = sub.expire * 1000 - ServerTimer.getCurrentServerTime();
            // With more than a day left, the event fires one day before expiry. With over three
            // minutes left, it fires three minutes from now. Otherwise finishTime is not set here.
            if (longtosub > 1000 * 3600 * 24)
            {
                finishTime = (sub.expire - 3600 * 24) * 1000;
            }
            else if (longtosub > 60000 * 3)
            {
                finishTime = ServerTimer.getCurrentServerTime() + 60000 * 3;
            }
        }

        public override void execute()
        {
            foreach (UserSubscription sub in GameState.currentUser.subscriptions)
            {
                if (sub.subscription.name.Equals(subscriptionName))
                {
                    long longtosub = sub.expire * 1000 - ServerTimer.getCurrentServerTime();
                    if (longtosub > 1000 * 3600 * 24)
                    {
                        return;
                    }
                }
            }
        }
    }
}
