/*
 * Holds one army, either stationed in a city as reinforcement or on the march, with its home,
 * stationed, last and destination city data plus its troop and bonus lists. Each constructor fills
 * only its own subset of fields, and the rest keep their defaults of 0, null or false. The richer
 * reinforcement constructor chains to the basic one. The general march constructor chains to the
 * clan attack one and then adds what that one lacks. The campaign and clan attack constructors
 * parse their JSON troop and bonus arrays through readTroopsAndBonuses, which only appends to the
 * lists created at declaration.
 */
namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Армия: стоящая в городе (подкрепление) или в походе (время - в мс) </summary>
	public class Army
	{
		public int id;
		/// <summary>
		/// The reinforcement and campaign constructors leave this at 0; only the two general march
		/// constructors set it.
		/// </summary>
		public int missionType;
		public long moveStart;
		public long moveFinish;
		public int avatar;
		public string fieldAvatar;
		/// <summary>
		/// needHelp, companyPvp and fieldAvatar are set only by the general march constructor.
		/// </summary>
		public bool needHelp;
		public int companyPvp;

		/// <summary>
		/// Every constructor sets homeCityUserId and homeCityId; the names, clan name and
		/// coordinate depend on which constructor ran.
		/// </summary>
		public int homeCityUserId;
		public string homeCityUserName;
		public string homeUserClanName;
		public int homeCityId;
		public string homeCityName;
		public int homeCityCoord;

		/// <summary>
		/// Only the two reinforcement constructors fill this group; a marching army leaves these
		/// fields at their defaults.
		/// </summary>
		public int stationedCityUserId;
		public string stationedCityUserName;
		public int stationedCityUserAvatar;
		public string stationedUserClanName;
		public int stationedCityId;
		public string stationedCityName;
		public int stationedCityCoord;

		/// <summary>
		/// Only the two general march constructors fill the last and destination groups.
		/// </summary>
		public string lastUserName;
		public int lastUserAvatar;
		public string lastClanName;
		public int lastCityId;
		public string lastCityName;
		public int lastCityCoord;

		public string destUserName;
		public int destUserAvatar;
		public string destClanName;
		public int destCityId;
		public string destCityName;
		public int destCityCoord;
		/// <summary>
		/// Only the clan attack constructor receives this value; the general march constructor
		/// passes 0 for it.
		/// </summary>
		public int destCityHallLevel;

		/// <summary>
		/// The lists are created here so they are never null: a null JSON array or a reinforcement
		/// constructor just leaves them empty.
		/// </summary>
		public List<Troop> troops = new List<Troop>();
		public List<Bonus> bonuses = new List<Bonus>();

		// значок армии на глобальной карте
		public ObjectPosition armyObj;

		/// <summary>
		/// Подкрепление, стоящее в городе </summary>
		public Army(int id, int homeCityUserId, string homeCityUserName, int homeCityId, string homeCityName,
		            int stationedCityUserId, string stationedCityUserName, int stationedCityId, string stationedCityName)
		{
			this.id = id;
			this.homeCityUserId = homeCityUserId;
			this.homeCityUserName = homeCityUserName;
			this.homeCityId = homeCityId;
			this.homeCityName = homeCityName;
			this.stationedCityUserId = stationedCityUserId;
			this.stationedCityUserName = stationedCityUserName;
			this.stationedCityId = stationedCityId;
			this.stationedCityName = stationedCityName;
		}

		/// <summary>
		/// Runs the basic reinforcement constructor first, then adds the avatar, clan names and
		/// coordinates. The two clan id parameters are not stored.
		/// </summary>
		public Army(int id, int homeCityUserId, string homeCityUserName, int homeCityId, string homeCityName,
		            int stationedCityUserId, string stationedCityUserName, int stationedCityUserAvatar, int stationedCityId,
		            string stationedCityName, int homeUserClanId, int stationedUserClanId,
		            string homeUserClanName, string stationedUserClanName, int homeCityCoord, int stationedCityCoord)
			: this(id, homeCityUserId, homeCityUserName, homeCityId, homeCityName, stationedCityUserId, stationedCityUserName, stationedCityId, stationedCityName)
		{
			this.stationedCityUserAvatar = stationedCityUserAvatar;
			this.homeUserClanName = homeUserClanName;
			this.stationedUserClanName = stationedUserClanName;
			this.homeCityCoord = homeCityCoord;
			this.stationedCityCoord = stationedCityCoord;
		}

		/// <summary>
		/// Поход к точке кампании (pointId не хранится: его никто не читает) </summary>
		public Army(int id, long moveStart, long moveFinish, int homeCityUserId, int homeCityId, int pointId, JSONArray troops, JSONArray bonuses)
		{
			this.id = id;
			this.moveStart = moveStart;
			this.moveFinish = moveFinish;
			this.homeCityUserId = homeCityUserId;
			this.homeCityId = homeCityId;
			readTroopsAndBonuses(troops, bonuses);
		}

		/// <summary>
		/// Поход (передвижение армии) </summary>
		public Army(int id, int missionType, long moveStart, long moveFinish,
		            int homeCityUserId, string homeCityUserName, int avatar,
		            int homeCityId, string homeCityName, int homeCityCoord,
		            string lastUserName, int lastUserAvatar, int lastClanId, string lastClanName,
		            int lastCityId, string lastCityName, int lastCityCoord,
		            string destUserName, int destUserAvatar, int destClanId, string destClanName,
		            int destCityId, string destCityName, int destCityCoord,
		            JSONArray troops, JSONArray bonuses, bool needHelp, int companyPvp, string fieldAvatar)
			: this(id, missionType, moveStart, moveFinish, homeCityUserId, homeCityUserName, avatar, homeCityId, homeCityCoord,
			       lastUserName, lastUserAvatar, lastClanId, lastClanName, lastCityId, lastCityName, lastCityCoord,
			       destUserName, destUserAvatar, destClanId, destClanName, destCityId, destCityName, destCityCoord,
			       troops, bonuses, 0, 0)
		{
			// The chained constructor has already set everything else, with destCityHallLevel 0.
			// It takes no home city name, so homeCityName is set only here.
			this.homeCityName = homeCityName;
			this.needHelp = needHelp;
			this.companyPvp = companyPvp;
			this.fieldAvatar = fieldAvatar;
		}

		/// <summary>
		/// Атака с участием клана (с уровнем атакуемой ратуши) </summary>
		public Army(int id, int missionType, long moveStart, long moveFinish,
		            int homeCityUserId, string homeCityUserName, int avatar,
		            int homeCityId, int homeCityCoord,
		            string lastUserName, int lastUserAvatar, int lastClanId, string lastClanName,
		            int lastCityId, string lastCityName, int lastCityCoord,
		            string destUserName, int destUserAvatar, int destClanId, string destClanName,
		            int destCityId, string destCityName, int destCityCoord,
		            JSONArray troops, JSONArray bonuses, int destCityHallLevel, int online)
		{
			// The online, lastClanId and destClanId parameters are accepted but not stored.
			this.id = id;
			this.missionType = missionType;
			this.moveStart = moveStart;
			this.moveFinish = moveFinish;
			this.homeCityUserId = homeCityUserId;
			this.homeCityUserName = homeCityUserName;
			this.avatar = avatar;
			this.homeCityId = homeCityId;
			this.homeCityCoord = homeCityCoord;
			this.lastUserName = lastUserName;
			this.lastUserAvatar = lastUserAvatar;
			this.lastClanName = lastClanName;
			this.lastCityId = lastCityId;
			this.lastCityName = lastCityName;
			this.lastCityCoord = lastCityCoord;
			this.destUserName = destUserName;
			this.destUserAvatar = destUserAvatar;
			this.destClanName = destClanName;
			this.destCityId = destCityId;
			this.destCityName = destCityName;
			this.destCityCoord = destCityCoord;
			this.destCityHallLevel = destCityHallLevel;
			readTroopsAndBonuses(troops, bonuses);
		}

		// troops: [{troop_id, troop_count}], bonuses: [{bonus_type, bonus_amount}]
		private void readTroopsAndBonuses(JSONArray troops, JSONArray bonuses)
		{
			// Each non-null array is read in order and appended. For example, troops [{troop_id:
			// 3, troop_count: 50}] adds one Troop(3, 50).
			if (troops != null)
			{
				for (int i = 0; i < troops.length(); i++)
				{
					JSONObject t = troops.getJSONObject(i);
					this.troops.Add(new Troop(t.getInt("troop_id"), t.getInt("troop_count")));
				}
			}
			if (bonuses != null)
			{
				for (int i = 0; i < bonuses.length(); i++)
				{
					JSONObject b = bonuses.getJSONObject(i);
					// bonus_amount is read as a double and narrowed to float to match
					// Bonus.bonusAmount.
					this.bonuses.Add(new Bonus(b.getInt("bonus_type"), (float)b.getDouble("bonus_amount")));
				}
			}
		}
	}
}
