namespace FeodalsWebsockets
{
    // Who connects to the messenger websocket, and where (set after login: AfterGetHelper.afterLoginAction, PhpServerData)
    public class ServerConnectionInfo
    {
        public int UserId;
        public string Token;
        public string WssUrl;
        public string UserLocale;
    }
}
