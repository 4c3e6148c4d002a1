namespace feudals2
{
    // a handler of a server notification (ServerEventNotification.Subscribe)
    public delegate void ServerEventDelegate(object sender, ServerEventNotification notification);
}
