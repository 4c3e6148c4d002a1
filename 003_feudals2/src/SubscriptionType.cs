namespace feudals2
{
    // Subscriptions that give a second building queue (AfterGetHelper: subscription 12 or 5 -> queueLength 2)
    public enum SubscriptionType
    {
        Free = 5,
        Prolong = 12
    }
}
