/*
 * Sends game events such as quests, bonuses, buildings, units, clans, battles and purchases to
 * social posting and analytics channels. Each event handler builds a localized message from
 * TextConstants, then asks doPost whether a channel is registered and enabled, and only then hands
 * the data to FacebookHelper, TwitterHelper or AppsFlyerHelper. The private constructor fills the
 * shared Social.all registry that doPost reads, so a channel with no entry never posts. Facebook
 * posts carry an action path, an object type, a title, an icon URL and the message; the icon URL
 * is built as FB_ICONS_URL plus a name plus FB_ICONS_FORMAT.
 */
using System;
using System.Collections.Generic;
using feudals2;
using System.Text;

namespace com.synelix.services
{
	public class IntegrationHelper
	{
		/// <summary>
		/// Creating the single instance runs the private constructor, which is the only shown code
		/// that adds channels to Social.all and sets their flags.
		/// </summary>
		public static IntegrationHelper instance = new IntegrationHelper();

		/// <summary>
		/// These three ids are written only by onSelectServer in the shown code.
		/// </summary>
		public static int globalId;

		public static int serverId;

		public static int userId;

		private IntegrationHelper ()
		{
			// Constructing a Social adds it to Social.all under its name, so the flags are set by
			// looking the entry up again right after creation.
			var fb = new Social(Social.NameEnum.FACEBOOK, Social.TypeEnum.SOCIAL);
			Social.all[Social.NameEnum.FACEBOOK].Has = true;
			Social.all[Social.NameEnum.FACEBOOK].DoPost = true;
			
			var twitter = new Social(Social.NameEnum.TWITTER, Social.TypeEnum.SOCIAL);
			Social.all[Social.NameEnum.TWITTER].Has = true;
			Social.all[Social.NameEnum.TWITTER].DoPost = true;
			
			// AppsFlyer gets Has but not DoPost, so doPost reports false for it, and the three
			// AppsFlyer events are not sent, until DoPost is set on its entry.
			var appsFlyer = new Social(Social.NameEnum.APPSFLYER, Social.TypeEnum.LOGGING);
			Social.all[Social.NameEnum.APPSFLYER].Has = true;

			// The push and webview helpers are looked up by name in their own all dictionaries
			// right after construction and marked present, in the same way as the social channels.
			new PushesHelper(PushesHelper.NameEnum.GSM);
			PushesHelper.all[PushesHelper.NameEnum.GSM].Has = true;

			new WebviewHelper(WebviewHelper.NameEnum.PLATFORM);
			WebviewHelper.all[WebviewHelper.NameEnum.PLATFORM].Has = true;
		}

		private void saveSettings()
		{
		}

		/// <summary>
		/// Returns true only for a registered channel whose DoPost is set. ContainsKey is checked
		/// first, so an unregistered name yields false instead of a KeyNotFoundException. Has and
		/// Login are not consulted.
		/// </summary>
		static bool doPost(Social.NameEnum name)
		{
			return Social.all.ContainsKey(name) && Social.all[name].DoPost;
		}

		/// <summary>
		/// The Facebook description is left null when it equals the task title, so the title is not
		/// repeated, but Twitter always gets the description. A null description throws at Equals.
		/// With type "main" the icon is FB_ICONS_URL + "quest_type_main" + FB_ICONS_FORMAT.
		/// </summary>
		public static void onQuestFinal(string task, string description, string type)
		{
			String questDescription = null;
			if(!description.Equals(task))
			{
				questDescription = description;
			}
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_COMPLETE, FacebookHelper.POST_OBJECT_QUEST, task, (FacebookHelper.FB_ICONS_URL + "quest_type_" + type) + FacebookHelper.FB_ICONS_FORMAT, questDescription);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				// Every Twitter send appends one space to the message and passes an empty string
				// as the second argument.
				TwitterHelper.sendIfLogin(description + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// The bonus post has no icon of its own and uses FB_NULL_IMG.
		/// </summary>
		public static void onDailyBonus(string bonusName)
		{
			String msgStr = string.Format(TextConstants.TW_DAILY_BONUS(), bonusName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_DAILY_BONUS, bonusName, FacebookHelper.FB_NULL_IMG, msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// binname only picks the icon. For buildingName "Mill", level 3 and binname "mill", the
		/// title is "Mill 3 " + LEVEL() and the icon is FB_ICONS_URL + "building_mill" +
		/// FB_ICONS_FORMAT.
		/// </summary>
		public static void onNewBuildingLevel(string buildingName, int level, string binname)
		{
			String msgStr = string.Format(TextConstants.TW_NEW_LEVEL_BUILDING(), buildingName, level);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_BUILDING_LEVEL, buildingName + " " + level + " " + TextConstants.LEVEL(), (FacebookHelper.FB_ICONS_URL + "building_" + binname + FacebookHelper.FB_ICONS_FORMAT), msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// subscriptionId picks the icon, for example 7 gives "subscription_7".
		/// </summary>
		public static void onNewUniqueItem(string itemName, int subscriptionId)
		{
			String msgStr = string.Format(TextConstants.TW_NEW_BONUS(), itemName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_UNIQUE_ITEM, itemName, (FacebookHelper.FB_ICONS_URL + "subscription_" + subscriptionId) + FacebookHelper.FB_ICONS_FORMAT, msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		public static void onNewAchivment(string achivmentName, int achType)
		{
			String msgStr = string.Format(TextConstants.TW_NEW_ACHIVMENT(), achivmentName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_PERSONAL_ACHIEVEMENT, achivmentName, (FacebookHelper.FB_ICONS_URL + "achivment_" + achType) + FacebookHelper.FB_ICONS_FORMAT, msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		public static void onNewClanAchivment(string achievementName)
		{
			String msgStr = string.Format(TextConstants.TW_NEW_CLAN_ACHIVMENT(), achievementName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_CLAN_ACHIEVEMENT, achievementName, FacebookHelper.FB_NULL_IMG, msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// The title puts the level in parentheses, for example "Archery (2 " + LVL() + ")" for
		/// level 2. The numeric type only selects the icon.
		/// </summary>
		public static void onNewScience(string name, int level, int type)
		{
			String msgStr = string.Format(TextConstants.TW_NEW_SCIENCE(), name, level);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_SCIENCE, name + " (" + level + " " + TextConstants.LVL() + ")", (FacebookHelper.FB_ICONS_URL + "science_" + type) + FacebookHelper.FB_ICONS_FORMAT, msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// The message is not formatted with the city name, so the name shows only as the Facebook
		/// title.
		/// </summary>
		public static void onNewCity(string cityName)
		{
			String msgStr = TextConstants.TW_NEW_CITY();

			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_FOUND, FacebookHelper.POST_OBJECT_CITY, cityName, (FacebookHelper.FB_ICONS_URL + "s_icon_province") + FacebookHelper.FB_ICONS_FORMAT, msgStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(msgStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// Any FB_ICONS_FORMAT inside unitImg is removed before it is appended again, so "archer"
		/// and "archer" + FB_ICONS_FORMAT both give FB_ICONS_URL + "troop_archer" +
		/// FB_ICONS_FORMAT. A null unitImg throws.
		/// </summary>
		public static void onNewUnit(string cityName, string unitName, string unitImg)
		{
			String unitStr = string.Format(TextConstants.TW_NEW_UNIT(), cityName, unitName);

			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_WARRIOR, unitName, (FacebookHelper.FB_ICONS_URL + "troop_" + unitImg.Replace(FacebookHelper.FB_ICONS_FORMAT, string.Empty)) + FacebookHelper.FB_ICONS_FORMAT, unitStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(unitStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// Builds the icon the same way as onNewUnit, with the title "unitName (level " + LVL() +
		/// ")".
		/// </summary>
		public static void onNewUnitLevel(string cityName, string unitName, int unitLevel, string unitImg)
		{
			String unitStr = string.Format(TextConstants.TW_NEW_UNIT_LEVEL(), cityName, unitName, unitLevel);

			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_WARRIOR_LEVEL, unitName + " (" + unitLevel + " " + TextConstants.LVL() + ")", (FacebookHelper.FB_ICONS_URL + "troop_" + unitImg.Replace(FacebookHelper.FB_ICONS_FORMAT, string.Empty)) + FacebookHelper.FB_ICONS_FORMAT, unitStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(unitStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// Despite its name, the local holds the formatted new-clan message, which goes to both
		/// channels.
		/// </summary>
		public static void onNewClan(string clanName)
		{
			String unitLevel = string.Format(TextConstants.TW_NEW_CLAN(), clanName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_CREATE, FacebookHelper.POST_OBJECT_CLAN, clanName, (FacebookHelper.FB_ICONS_URL + "s_icon_clan") + FacebookHelper.FB_ICONS_FORMAT, unitLevel);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(unitLevel + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// Joining, leaving and creating a clan share the clan icon and object type and differ only
		/// in the action path and the message text.
		/// </summary>
		public static void onJoinClan(string clanName)
		{
			String joinStr = string.Format(TextConstants.TW_JOIN_CLAN(), clanName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_JOIN, FacebookHelper.POST_OBJECT_CLAN, clanName, (FacebookHelper.FB_ICONS_URL + "s_icon_clan") + FacebookHelper.FB_ICONS_FORMAT, joinStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(joinStr + " ", string.Empty);
			}
		}
		
		public static void onLeftClan(string clanName)
		{
			String leftStr = string.Format(TextConstants.TW_LEFT_CLAN(), clanName);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_LEFT, FacebookHelper.POST_OBJECT_CLAN, clanName, (FacebookHelper.FB_ICONS_URL + "s_icon_clan") + FacebookHelper.FB_ICONS_FORMAT, leftStr);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(leftStr + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// clan must be non-null because clan.name is read before any channel check.
		/// </summary>
		public static void onNewClanRank(Clan clan, int rank)
		{
			String rankImg = string.Empty;
			
			String fbImg = FacebookHelper.FB_NULL_IMG;
			
			String twitterString = string.Format(TextConstants.TW_NEW_CLAN_RANK(), clan.name, rankImg);
			
			if(doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.sendIfLogin(FacebookHelper.POST_ACTION_PATH_RECEIVED, FacebookHelper.POST_OBJECT_CLAN_ACHIEVEMENT, rankImg, fbImg, twitterString);
			}
			if(doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.sendIfLogin(twitterString + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// The caller's fb and tw flags gate each channel on top of doPost. This handler and
		/// onLoseReportSend call loginAndSend, while the other handlers call sendIfLogin.
		/// </summary>
		public static void onWinReportSend(string opponentName, bool fb, bool tw)
		{
			String twitterString = string.Format(TextConstants.TW_WIN_REPORT(), opponentName);
			
			if(fb && doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.loginAndSend(FacebookHelper.POST_ACTION_PATH_WIN, FacebookHelper.POST_OBJECT_OPPONENT, opponentName, (FacebookHelper.FB_ICONS_URL + "s_icon_victory") + FacebookHelper.FB_ICONS_FORMAT, twitterString);
			}
			if(tw && doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.loginAndSend(twitterString + " ", string.Empty);
			}
		}
		
		public static void onLoseReportSend(string opponentName, bool fb, bool tw)
		{
			String twitterString = string.Format(TextConstants.TW_LOSE_REPORT(), opponentName);
			
			if(fb && doPost(Social.NameEnum.FACEBOOK))
			{
				FacebookHelper.loginAndSend(FacebookHelper.POST_ACTION_PATH_LOSE, FacebookHelper.POST_OBJECT_OPPONENT, opponentName, (FacebookHelper.FB_ICONS_URL + "s_icon_defeat") + FacebookHelper.FB_ICONS_FORMAT, twitterString);
			}
			if(tw && doPost(Social.NameEnum.TWITTER))
			{
				TwitterHelper.loginAndSend(twitterString + " ", string.Empty);
			}
		}
		
		/// <summary>
		/// The parameters shadow the static fields of the same names, so the assignments below must
		/// qualify the fields with the class name.
		/// </summary>
		public static void onSelectServer(int globalId, int serverId, int userId)
		{
			IntegrationHelper.globalId = globalId;
			IntegrationHelper.serverId = serverId;
			IntegrationHelper.userId = userId;
			
			instance.saveSettings();
			
			// The gold estimate is requested before the user info is sent, both keyed by the
			// global id.
			PostHelper.getUserEstimateForGold(globalId);
			
			JSONObject jso = new JSONObject();
			
			try
			{
				// The JSON text is UTF-8 encoded and then Base64 encoded, so the value passed to
				// setGlobalUserInfo holds only ASCII characters.
				UTF8Encoding encoding = new UTF8Encoding();
				byte[] buffer = encoding.GetBytes(jso.ToString());
				PostHelper.setGlobalUserInfo(globalId, Convert.ToBase64String(buffer));
			}
			catch(JSONException e)
			{
				// Only JSONException is caught and logged, and any other exception propagates to
				// the caller.
				Log.stackTraceThrowable(e);
			}
		}
		
		public static void onTutorialFinish()
		{
			if(doPost(Social.NameEnum.APPSFLYER))
			{
				AppsFlyerHelper.sendTrackingWithEvent("TutorialFinish", "1");
			}
		}
		
		public static void onNewMainBuildingLevel(int level)
		{
			if(doPost(Social.NameEnum.APPSFLYER))
			{
				// AppsFlyer receives the level as a string value under a fixed event name.
				AppsFlyerHelper.sendTrackingWithEvent("NewMainBuildingLevel", (level).ToString());
			}
		}
		
		/// <summary>
		/// The storage key "Fist" marks that a purchase has been seen. It is saved before the send
		/// and whether or not AppsFlyer is enabled, so the first call reports "FirstPurchase" and
		/// every later call reports "purchase".
		/// </summary>
		public static void onPurchase(float sum)
		{
		    if (API.instance.Storage.HasKey("Fist") == false)
		    {
		        API.instance.Storage.SaveData("Fist", 1);
				if(doPost(Social.NameEnum.APPSFLYER))
				{
					// Concatenating the float with an empty string formats it with the current
					// culture.
					AppsFlyerHelper.sendTrackingWithEvent("FirstPurchase", (sum) + (string.Empty));
				}
			}
			else
			{
				if(doPost(Social.NameEnum.APPSFLYER))
				{
					AppsFlyerHelper.sendTrackingWithEvent("purchase", (sum) + (string.Empty));
				}
			}
		}
		
		
		public static void showWebView(string url)
		{
			WebviewHelper.show(url);
		}
		
		/// <summary>
		/// Describes one external channel by name and category. Each new instance registers itself
		/// in all, and Dictionary.Add throws ArgumentException when a name is already present, so
		/// each name can be constructed only once.
		/// </summary>
		public class Social
		{
			public enum NameEnum
			{
				FACEBOOK,
				TWITTER,
				APPSFLYER,
			}
			
			public enum TypeEnum
			{
				SOCIAL,
				LOGGING,
			}

			public readonly NameEnum Name;
			public readonly TypeEnum Type;
			
			/// <summary>
			/// A shared static registry keyed by channel name. It is filled by the
			/// IntegrationHelper constructor and read by doPost.
			/// </summary>
			public static Dictionary<NameEnum, Social> all = new Dictionary<NameEnum, Social>();
			
			/// <summary>
			/// Has and Login are stored here, but doPost reads only DoPost.
			/// </summary>
			public bool Has { get; set; }
			public bool Login { get; set; }
			public bool DoPost { get; set; }

			public Social (NameEnum _Name, TypeEnum _Type)
			{
				this.Name = _Name;
				this.Type = _Type;

				all.Add(_Name, this);
			}
		}
	}
}
