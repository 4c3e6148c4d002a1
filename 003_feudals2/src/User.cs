/*
 * Models a player account: profile fields, money, clan membership and the collections the client
 * keeps for each user. The JSON constructor fills each field only for keys that are present and
 * non-null. For the logged-in user in a clan, it also switches the chat category to the clan and
 * refreshes the chat control. Money is private and is read through Money; addMoney and the Money
 * setter clamp it at zero, while getMoney subtracts without clamping.
 */
using System;
using System.Collections.Generic;
using Com.synelix.proto;

namespace feudals2 {
	public class User {

		public User() {
		}

		/// <summary>
		/// Logins are transliterated with CommonHelper.translitString, both here and in the JSON
		/// constructor.
		/// </summary>
		public User (int id, string login) {
			this.id = id;
			this.login = CommonHelper.translitString(login);
		}

		public User(JSONObject jsonUser) {
			if (!jsonUser.isNull("id")) {
				id = jsonUser.getInt("id");
			}
			if (!jsonUser.isNull("login")) {
				login = CommonHelper.translitString(jsonUser.getString("login"));
			}
			if (!jsonUser.isNull("main_city")) {
				mainCityId = jsonUser.getInt("main_city");
			}
			if (!jsonUser.isNull("avatar")) {
				avatar = jsonUser.getInt("avatar");
			}
			if (!jsonUser.isNull("money")) {
				this.money = jsonUser.getInt("money");
			}
			if (!jsonUser.isNull("last_visited_city")) {
				this.lastCityId = jsonUser.getInt("last_visited_city");
			}
			if (!jsonUser.isNull("culture")) {
				culture = (float)jsonUser.getDouble("culture");
			}
			if (!jsonUser.isNull("culture_productivity")) {
				cultureProductivity = (float)jsonUser.getDouble("culture_productivity");
			}
			if (!jsonUser.isNull("culture_timestamp")) {
				cultureTimestamp = jsonUser.getLong("culture_timestamp");
			}
			if (!jsonUser.isNull("clan_id")) {
				clanId = jsonUser.getInt("clan_id");
			}
			// Runs after both id and clanId are read, since it compares this user's id with
			// GameState.user_id; a clanId of 0 or below leaves the chat untouched.
			if (clanId > 0 && id == GameState.user_id) {
				GameState.currentChatCategory = clanId;
				((ChatControl)ControlCollection.getInstance().getNamedControl("Chat")).updateOpenClick();
			}
			if (!jsonUser.isNull("clan_rang")) {
				clanRang = jsonUser.getInt("clan_rang");
			}
			if (!jsonUser.isNull("gender")) {
				gender = jsonUser.getInt("gender");
			}
			if (!jsonUser.isNull("email")) {
				email = jsonUser.getString("email");
			}
			if (!jsonUser.isNull("about")) {
				About = jsonUser.getString("about");
			}
			if (!jsonUser.isNull("defence_points")) {
				defensePoint = jsonUser.getInt("defence_points");
			}
			if (!jsonUser.isNull("attack_points")) {
				attackPoint = jsonUser.getInt("attack_points");
			}
			if (!jsonUser.isNull("plunder_points")) {
				plunderPoint = jsonUser.getInt("plunder_points");
			}
			if (!jsonUser.isNull("capital")) {
				capitalId = jsonUser.getInt("capital");
			}
			if (!jsonUser.isNull("population")) {
				population = jsonUser.getInt("population");
			}
			if (!jsonUser.isNull("killed_zombies")) {
				zombieKills = jsonUser.getInt("killed_zombies");
			}
			if (!jsonUser.isNull("global_id")) {
				globalId = jsonUser.getInt("global_id");
			}
			if (!jsonUser.isNull("relation")) {
				relation = jsonUser.getInt("relation");
			}
			if (!jsonUser.isNull("anonymous")) {
				// Only the value 1 marks the user as anonymous, and any other number leaves the
				// flag false.
				this.anonymous = jsonUser.getInt("anonymous") == 1;
			}
			if (!jsonUser.isNull("registration_date")) {
				registrationDate = jsonUser.getLong("registration_date");
			}
			if (!jsonUser.isNull("last_activity")) {
				lastActivity = jsonUser.getLong("last_activity");
			}
			if (!jsonUser.isNull("immortal_expire")) {
				immortalExpire = jsonUser.getLong("immortal_expire");
			}
			if (!jsonUser.isNull("immortal_type")) {
				immortalType = jsonUser.getInt("immortal_type");
			}
			if (!jsonUser.isNull("queue_length")) {
				queueLength = jsonUser.getInt("queue_length");
			}
			if (!jsonUser.isNull("achivement_points")) {
				achievementPoints = jsonUser.getInt("achivement_points");
			}
		}

		public int id;

		public string login;

		public int mainCityId;

		public int role;

		private int money;

		public int respect;
		
		public int avatar;
		
		public int lastCityId;
		
		public float culture;

		public float cultureProductivity;

		public long cultureTimestamp;
		
		public int clanId; // ид союза, если нет союза -1
		
		public int clanRang; // ранг в союзе
		
		public int gender;
		
		/// <summary>
		/// The email starts empty rather than null, so it stays non-null when the JSON has no email
		/// key.
		/// </summary>
		public string email = String.Empty;
		
		public string About;
		
		public int defensePoint;
		
		public int attackPoint;
		
		public int plunderPoint;
		
		public int capitalId;
		
		public int population;

		/// <summary>
		/// Starts at 1 and keeps that value when the JSON has no queue_length.
		/// </summary>
		public int queueLength = 1;
		
		public int zombieKills; // количество убитых зомби

		// Global id allows you to find player to connect with him from your friends list in another game
		// Currently negative value
		public int globalId;
		
		public long registrationDate;

		public long lastActivity;

		public int immortalType;

		public long immortalExpire;

		public int relation;

		public bool anonymous;

		public int dayHelpCount;
		
		public int achievementPoints;


		/// <summary>
		/// Adding a negative count larger than the balance floors money at 0: a balance of 30 plus
		/// -50 gives 0.
		/// </summary>
		public virtual void addMoney(int count) {
			this.money += count;
			if (this.money < 0) {
				this.money = 0;
			}
		}
		
		/// <summary>
		/// Unlike addMoney and the Money setter, this subtracts without a zero floor; moneyEnough
		/// compares the balance with a cost.
		/// </summary>
		public virtual void getMoney(int count) {
			this.money -= count;
		}
		
		/// <summary>
		/// Returns true when the balance covers the cost exactly or more, so a balance of 50
		/// against a cost of 50 gives true.
		/// </summary>
		public virtual bool moneyEnough(int cost) {
			return this.money >= cost;
		}

		public virtual bool respectEnough(int cost) {
			return respect >= cost;
		}

		public virtual int Money {
			get {
				return this.money;

			}
			set {
				this.money = value;
				if (this.money < 0) {
					this.money = 0;
				}
			}
		}

		/// <summary>
		/// Searches GameState.currentUser's premium items, not this instance's, and returns the
		/// first one whose item id matches, or null.
		/// </summary>
		public UserPremiumItem getUserPremiumItemById(int premId) {
			foreach (UserPremiumItem userItem in GameState.currentUser.premiumItems) {
				if (userItem.item.id == premId) {
					return userItem;
				}
			}
			return null;
		}

		// boosters
		public Dictionary<int, UserBonus> bonuses = new Dictionary<int, UserBonus>();
		public List<UserSubscription> subscriptions = new List<UserSubscription>();
		public List<UserPremiumItem> premiumItems = new List<UserPremiumItem>();
		public List<UserTimers> timers = new List<UserTimers>();
        public List<int> uncompleteQuestsIds = new List<int>();
        public List<Achievement> achievements = new List<Achievement>();
        public Dictionary<int, bool> quests = new Dictionary<int, bool>();

		public List<long> exploreCoords = new List<long>();
		public Dictionary<long, Pair<string, string>> markers = new Dictionary<long, Pair<string, string>>();

		/// <summary>
		/// Holds this user's cities keyed by city id; TroopHelper.addTroop looks cities up here.
		/// </summary>
		public Dictionary<int, City> cityList = new Dictionary<int, City>(); 
		public City clanHall = new City();

		public Clan clan;
		
		public List<ClanInvite> clanInvites = new List<ClanInvite>();

		public int tmpId;

		public string tmpStr;
		
		public int unreadMailCount;

		public int unreadReportount;
		
		public Settings settings = new Settings();

		public Dictionary<int, BuildRespectEvent> respectContractsEvents = new Dictionary<int, BuildRespectEvent>();
		
		public Dictionary<int, MailDialog> dialogs = new Dictionary<int, MailDialog>();

		/// <summary>
		/// Reports are kept ordered by their nullable integer key.
		/// </summary>
		public SortedDictionary<int?, Report> reports = new SortedDictionary<int?, Report>();

		public SortedDictionary<int?, Report> companyReports = new SortedDictionary<int?, Report>();
		
		public bool successfullyMailSent;

		public bool sendingMail;
		
		public Point tutorialFieldTile;

		/// <summary>
		/// A clan invitation read from JSON, where missing keys leave the fields at their defaults.
		/// </summary>
		public class ClanInvite {
			public int inviteId; // ид записи в таблице
			public string inviteClanName;
			public int inviteClanId;
			public long inviteTime; // возвращается в секундах
			public int userId;

			public ClanInvite(JSONObject jsoInvite){
				if (!jsoInvite.isNull("id")){
					this.inviteId = jsoInvite.getInt("id");
				}
				if (!jsoInvite.isNull("clan_id")){
					this.inviteClanId = jsoInvite.getInt("clan_id");
				}
				if (!jsoInvite.isNull("clan_name")){
					this.inviteClanName = jsoInvite.getString("clan_name");
				}
				if (!jsoInvite.isNull("user_id")){
					this.userId = jsoInvite.getInt("user_id");
				}
				if (!jsoInvite.isNull("time")){
					// The server gives the time in seconds, and it is stored in milliseconds, so
					// 1700 becomes 1700000.
					this.inviteTime = jsoInvite.getLong("time")*1000;
				}

			}
		}
	}
}
