/*
 * Sends Facebook requests to the backend over the shared protocol channel. Each static method
 * builds a FacebookSendData with a force-login flag and, in the two posting methods, five string
 * parameters. It wraps that in a BackendMessage and passes it to
 * JavaCommunicationBehaviourScript.protocol.sendMessage with null as the second argument. The
 * three methods differ only in the flag and in whether parameters are added. The string constants
 * are public for callers; nothing in this class reads them.
 */
using Com.synelix.proto;

namespace com.synelix.services
{
	public class FacebookHelper
	{
		public const string FB_ICONS_URL = "http://icons.example/fbicons/";
		public const string FB_ICONS_FORMAT = ".png";
        public const string FB_NULL_IMG = "https://fbstatic-a.akamaihd.net/images/devsite/attachment_blank.png";

		/// <summary>
		/// The action paths share one prefix and differ only in the word after the colon.
		/// </summary>
		public const string POST_ACTION_PATH_COMPLETE = "me/feudals:complete";
		public const string POST_ACTION_PATH_CREATE = "me/feudals:create";
		public const string POST_ACTION_PATH_FOUND = "me/feudals:found";
		public const string POST_ACTION_PATH_JOIN = "me/feudals:join";
		public const string POST_ACTION_PATH_LEFT = "me/feudals:left";
		public const string POST_ACTION_PATH_LOSE = "me/feudals:lose";
		public const string POST_ACTION_PATH_WIN = "me/feudals:win";
		public const string POST_ACTION_PATH_RECEIVED = "me/feudals:receive";
		
		/// <summary>
		/// These are plain object-type names with no path or namespace, unlike the action paths
		/// above.
		/// </summary>
		public const string POST_OBJECT_BUILDING_LEVEL = "building_level";
		public const string POST_OBJECT_CITY = "city";
		public const string POST_OBJECT_CLAN = "clan";
		public const string POST_OBJECT_CLAN_ACHIEVEMENT = "clan_achievement";
		public const string POST_OBJECT_CLAN_SCIENCE = "clan_science";
		public const string POST_OBJECT_DAILY_BONUS = "daily_bonus";
		public const string POST_OBJECT_FIELD = "field";
		public const string POST_OBJECT_PERSONAL_ACHIEVEMENT = "personal_achievement";
		public const string POST_OBJECT_QUEST = "quest";
		public const string POST_OBJECT_RANK = "rank";
		public const string POST_OBJECT_SCIENCE = "science";
		public const string POST_OBJECT_UNIQUE_ITEM = "unique_item";
		public const string POST_OBJECT_WARRIOR = "warrior";
		public const string POST_OBJECT_WARRIOR_LEVEL = "warrior_level";
		public const string POST_OBJECT_OPPONENT = "opponent";

		public FacebookHelper ()
		{

		}

        /// <summary>
        /// ForceLogin is false, so the message asks for no login. The five parameters are added in
        /// argument order, s1 first, so the receiver can read them by position.
        /// </summary>
        public static void sendIfLogin(string s1, string s2, string s3, string s4, string s5)
		{
			FacebookSendData sendFb = FacebookSendData.newBuilder()
					.setForceLogin(false)
					.addParam(s1)
					.addParam(s2)
					.addParam(s3)
					.addParam(s4)
					.addParam(s5)
					.build();
			
			BackendMessage backendMessage = BackendMessage.newBuilder()
					.setSendFacebook(sendFb)
					.build();
			
			JavaCommunicationBehaviourScript.protocol.sendMessage(backendMessage, null);
		}

        /// <summary>
        /// Builds the same message as sendIfLogin, including the parameter order, but with
        /// ForceLogin set to true.
        /// </summary>
        public static void loginAndSend(string s1, string s2, string s3, string s4, string s5)
		{
			FacebookSendData sendFb = FacebookSendData.newBuilder()
					.setForceLogin(true)
					.addParam(s1)
					.addParam(s2)
					.addParam(s3)
					.addParam(s4)
					.addParam(s5)
					.build();
			
			BackendMessage backendMessage = BackendMessage.newBuilder()
					.setSendFacebook(sendFb)
					.build();
			
			JavaCommunicationBehaviourScript.protocol.sendMessage(backendMessage, null);
		}

		/// <summary>
		/// ForceLogin is true and no parameters are added, so the message carries only the login
		/// flag.
		/// </summary>
		public static void loginIfNotLogin()
		{
			FacebookSendData sendFb = FacebookSendData.newBuilder()
					.setForceLogin(true)
					.build();
			
			BackendMessage backendMessage = BackendMessage.newBuilder()
					.setSendFacebook(sendFb)
					.build();
			
			JavaCommunicationBehaviourScript.protocol.sendMessage(backendMessage, null);
		}
	}
}
