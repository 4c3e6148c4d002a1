/*
 * Sends Twitter requests to the backend over the shared protocol channel. Each static method wraps
 * a TwitterSendData in a BackendMessage and passes it to sendMessage with null. The methods differ
 * only in the force-login flag and in whether the two parameters are added.
 */
using Com.synelix.proto;

using com.synelix.services;

namespace com.synelix.services
{
	public class TwitterHelper
	{
		public const string OUR_APP_MARKET_WEB_URL = "";

		public TwitterHelper ()
		{

		}

        /// <summary>
        /// ForceLogin is false, and s1 then s2 are added in that order, so their position
        /// identifies them.
        /// </summary>
        public static void sendIfLogin(string s1, string s2)
		{
			TwitterSendData sendTw = TwitterSendData.newBuilder()
					.setForceLogin(false)
					.addParam(s1)
					.addParam(s2)
					.build();
			
			BackendMessage backendMessage = BackendMessage.newBuilder()
					.setSendTwitter(sendTw)
					.build();
			
			JavaCommunicationBehaviourScript.protocol.sendMessage(backendMessage, null);
		}

        /// <summary>
        /// Builds the same message as sendIfLogin, with the same two parameters, but sets
        /// ForceLogin to true.
        /// </summary>
        public static void loginAndSend(string s1, string s2)
		{
			TwitterSendData sendTw = TwitterSendData.newBuilder()
					.setForceLogin(true)
					.addParam(s1)
					.addParam(s2)
					.build();
			
			BackendMessage backendMessage = BackendMessage.newBuilder()
					.setSendTwitter(sendTw)
					.build();
			
			JavaCommunicationBehaviourScript.protocol.sendMessage(backendMessage, null);
		}

		/// <summary>
		/// Sends ForceLogin true with no parameters.
		/// </summary>
		public static void loginIfNotLogin()
		{
			TwitterSendData sendTw = TwitterSendData.newBuilder()
					.setForceLogin(true)
					.build();
			
			BackendMessage backendMessage = BackendMessage.newBuilder()
					.setSendTwitter(sendTw)
					.build();
			
			JavaCommunicationBehaviourScript.protocol.sendMessage(backendMessage, null);
		}
	}
}
