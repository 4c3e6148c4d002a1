/*
 * Holds one clanmate's help request, either parsed from a JSON object or built from just its type
 * and ids.
 */
namespace feudals2 {
    public class ClanmateHelpQueue {

        public const int OBJECT_TYPE_BUILDING   = 1;
        public const int OBJECT_TYPE_SCIENCE   = 2;

        public long userId = 0;
        public string login = null;
        public long queueId = 0;
        public int objectId = 0;
        public string objectName = null;
        public int objectLevel = 0;
        public int type = 0;
        public int helpCount = 0;
        public int maxHelpCount = 0;

		/// <summary>
		/// Every key is read unconditionally, unlike the null checks in CityHero.
		/// </summary>
		public ClanmateHelpQueue(JSONObject queue) {
			userId = queue.getLong("user_id");
			login = queue.getString("login");
			queueId = queue.getLong("queue_id");
			objectId = queue.getInt("object_id");
			// The name arrives as an integer key and is resolved into localized display text.
			objectName = LocalizedStrings.getString(queue.getInt("name"));
			objectLevel = queue.getInt("level");
			type = queue.getInt("type");
			helpCount = queue.getInt("help_count");
			maxHelpCount = queue.getInt("max_count");
		}

        /// <summary>
        /// The short form leaves login and objectName null and the level and help counts at 0.
        /// </summary>
        public ClanmateHelpQueue(int type, long userId, long queueId) {
            this.type = type;
            this.userId = userId;
            this.queueId = queueId;
        }
    }
}
