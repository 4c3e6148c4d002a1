/*
 * Holds the names and SQL text used to create and read a local SQLite content database: table
 * names, column names, ready-made SELECT, UPDATE, DELETE and INSERT statements, and CREATE TABLE
 * statements. The table and column constants carry the same text as the identifiers inside the SQL
 * strings, so the two sets have to change together. If a column is renamed in a CREATE statement
 * but not in its field constant, or the other way round, code looks up a name the schema lacks.
 * Queries with ? placeholders expect their arguments bound in the order the placeholders appear.
 */
namespace feudals2
{

    /// <summary>
    /// Has no instance state. The public table and field names are visible outside the assembly,
    /// while the paging size and all SQL text are internal.
    /// </summary>
    public class DatabaseConstants
    {
        /// <summary>
        /// File name of the map database. DatabaseMapHelper appends it to the streaming assets path
        /// to find the file it loads.
        /// </summary>
        public const string DB_MAP_NAME = "feudals2_map.db";
        public const int DB_VERSION = 1;
        /// <summary>
        /// Page size that pairs with the LIMIT ? OFFSET ? report queries below. With 10 records per
        /// page, the third page would bind LIMIT 10 and OFFSET 20.
        /// </summary>
        internal const int WrapperConst_RECORDS_PER_PAGE = 10;

        #region Purchase Type constants

        /// <summary>
        /// Each table-name constant holds the same text as the table made by its matching CREATE_
        /// string below. For example, BUILDING and CREATE_BUILDINGS both name building.
        /// </summary>
        public const string PURCHASE_TYPE = "purchase_type";

        #endregion Purchase Type constants

        #region Building constants

        public const string BUILDING = "building";

        public const string BUILDING_PRODUCTIVITY = "building_productivity";

        public const string BUILDING_RESTRICTION = "building_restriction";

        #endregion Building constants

        #region Research constants

        public const string RESEARCH = "research";

        public const string RESEARCH_RESTRICTION = "research_restriction";

        public const string BUILDING_TYPE_RESEARCH = "building_type_research";

        #endregion Research constants

        #region Troop constants

        public const string TROOP = "troop";

        public const string TROOP_RESTRICTION = "troop_restriction";

        public const string TROOP_UPGRADE = "troop_upgrade";

        public const string TROOP_UPGRADE_COST = "troop_upgrade_cost";

        #endregion Troop constants

        #region Report constants

        public const string MAIL = "mail";

        #endregion

        #region Subscription constants

        public const string SUBSCRIPTION = "subscription";

        public const string SUBSCRIPTION_BONUS = "subscription_bonus";

        #endregion

        #region Hero constants

        public const string HERO_RELIGIOUS_STATIC = "hero_religious_static";
        #endregion Hero constants


        #region CLAN My Cool

        /// <summary>
        /// The plural constant holds the singular table name clan_level, which is the name
        /// CREATE_CLAN_LEVELS uses.
        /// </summary>
        public const string CLAN_LEVELS = "clan_level";
        #endregion        


        #region REPORT

        public const string REPORT = "report";

        #endregion REPORT

        #region ROOM constants

        public const string ROOM_RESTRICTION = "room_restriction";

        public const string ROOM = "room";

        #endregion ROOM

        #region SCIENCE constants

        public const string SCIENCE = "science";

        public const string SCIENCE_RESTRICTION = "science_restriction";

        #endregion SCIENCE

        #region UNIONSCIENCE constants

        public const string UNIONSCIENCE = "unionscience";

        public const string UNIONSCIENCE_RESTRICTION = "unionscience_restriction";

        #endregion UNIONSCIENCE

        #region ACHIEVEMENT constants

        public const string ACHIEVEMENT = "achievement";

        public const string ACHIEVEMENT_REWARD_TYPE = "achievement_reward_type";

        public const string ACHIEVEMENT_CLAN = "achievement_clan";

        #endregion ACHIEVEMENT

        #region AUTH constants

        public const string AUTH = "auth";

        #endregion

        #region AVATAR constants

        public const string AVATAR = "avatar";

        #endregion

        #region MAP

        /// <summary>
        /// None of the map tables has a CREATE statement in this class. DatabaseMapHelper writes
        /// map_complex and map_pixel directly into its SQL, so changing these constants does not
        /// change those queries.
        /// </summary>
        public const string MAP_PIXEL = "map_pixel";

        public const string MAP_COMPLEX = "map_complex";

        public const string MAP_PART = "map_part";

        public const string MAP_PART_PIXEL = "map_part_pixel";

        public const string MAP_PART_COMPLEX = "map_part_complex";

        #endregion MAP

        #region QUEST
        public const string QUEST = "quest";
        public const string QUEST_CONDITION = "quest_condition";
        public const string QUEST_RESTRICTION = "quest_restriction";
        #endregion QUEST

        #region TIMERS My cool
        public const string TIMERS = "timers";
        #endregion My cool

        #region Culture to city count
        public const string CULTURE_CITY_COUNT = "culture_city_count";
        #endregion

        #region Fill warehouse
        public const string FILL_WAREHOUSE = "fill_warehouse";
        #endregion

        #region Mercenaries
        public const string MERCENARIES = "mercenaries";
        #endregion
        #region Common Field Constants

        /// <summary>
        /// _id is the primary key column of every table created below except auth, which is keyed
        /// by state.
        /// </summary>
        public const string ID = "_id";

        public const string BUILDING_ID = "building_id";

        public const string RESEARCH_ID = "research_id";

        public const string TROOP_ID = "troop_id";

        public const string TROOP_COUNT = "troop_count";

        public const string PRODUCTION_TIME = "production_time";

        /// <summary>
        /// The value is ac_type, the column name in the achievement table. achievement_clan uses a
        /// plain type column instead.
        /// </summary>
        public const string ACHIEVEMENT_TYPE = "ac_type";

        /// <summary>
        /// type is a column in many tables below. In report it is the column the paged report
        /// queries filter on.
        /// </summary>
        public const string TYPE = "type";

        public const string CAN_BUY = "can_buy"; //Можно ли купить или акция (1 - можно, 2 - акция)

        public const string MARKETING_TYPE = "marketing_type";

        /// <summary>
        /// value appears in restriction tables such as building_restriction, troop_restriction and
        /// science_restriction, each time paired with that table's own type or level columns.
        /// </summary>
        public const string VALUE = "value";

        public const string VALUE2 = "value2";

        public const string DATA = "data";

        public const string AMOUNT = "amount";

        public const string AMOUNT_MAX = "amount_max";

        /// <summary>
        /// level is a column in building, room, science, unionscience, achievement,
        /// achievement_clan, hero_religious_static and troop_upgrade_cost. In building_restriction
        /// it is paired with level2 for the second group of columns.
        /// </summary>
        public const string LEVEL = "level";

        public const string NAME = "name";

        public const string NAME_PARAM1 = "name_param1";

        public const string TASK = "task";

        public const string TASK_PARAM1 = "task_param1";

        public const string ATTACK = "attack";

        public const string SPEED = "speed";

        public const string UPGRADE_TYPE = "upgrade_type";

        public const string UPGRADE_LEVEL = "upgrade_level";

        //Troop
        public const string DEFENCE_INF = "defence_inf";
        public const string DEFENCE_CAV = "defence_cav";
        public const string DEFENCE_RAN = "defence_ran";
        public const string COST_WOOD = "cost_wood";
        public const string COST_STONE = "cost_stone";
        public const string COST_IRON = "cost_iron";
        public const string COST_FOOD = "cost_food";
        public const string COST_GOLD = "cost_gold";
        /// <summary>
        /// The gain_ columns exist only in quest. The cost_ columns recur in building, troop, room,
        /// science, unionscience and troop_upgrade_cost, and cost_gold is absent from troop,
        /// unionscience and troop_upgrade_cost.
        /// </summary>
        public const string GAIN_STONE = "gain_stone";
        public const string GAIN_WOOD = "gain_wood";
        public const string GAIN_IRON = "gain_iron";
        public const string GAIN_FOOD = "gain_food";
        public const string GAIN_GOLD = "gain_gold";

        /// <summary>
        /// The value is time_to_complete, the quest column, not a column named time.
        /// </summary>
        public const string QUEST_TIME = "time_to_complete";

        public const string PRIORITY = "priority";

        public const string ICON_IMAGE = "icon_image";

        public const string QUEST_ID = "quest_id";

        public const string CONDITION_ID = "condition_id";

        /// <summary>
        /// The value is cost_essence, the name of the building column.
        /// </summary>
        public const string COST_ESSENSE = "cost_essence";


        public const string LOCATION_TYPE = "location_type";

        public const string LOCATION_ID = "location_id";

        public const string BUILDING_LEVEL = "building_level";

        public const string BUILDING_TYPE = "building_type";

        public const string NEED_ID = "need_id";

        /// <summary>
        /// LEVEL2, TYPE2 and NEED_ID2, together with VALUE2, give a building_restriction row a
        /// second value/level/type/need_id group next to the first.
        /// </summary>
        public const string LEVEL2 = "level2";

        public const string TYPE2 = "type2";

        public const string NEED_ID2 = "need_id2";

        public const string IMAGE = "image";

        public const string SORT ="sort";

        public const string ICON_NAME = "icon_name";

        public const string MAP_IMAGE = "map_image";

        //Task 8478 Биндание скинов юнитов
        public const string BIN_NAME = "bin_name";

        public const string SORT_TYPE = "sort_type";

        public const string CULTURE_POINTS = "culture_points";

        public const string PROCENT = "procent";

        public const string DESCRIPTION = "description";

        public const string DESCRIPTION_PARAM1 = "description_param1";

        public const string DESCRIPTION_ADD = "description_add";

        public const string DESCRIPTION1 = "description1";

        public const string DESCRIPTION1_PARAM1 = "description1_param1";

        public const string DESCRIPTION2 = "description2";

        /// <summary>
        /// In building, troop, room, science, unionscience and troop_upgrade_cost,
        /// productivity_amount is REAL, not INTEGER. In building_productivity the matching column
        /// is amount.
        /// </summary>
        public const string PRODUCTIVITY_AMOUNT = "productivity_amount";

        public const string PRODUCTIVITY_TYPE = "productivity_type";

        public const string UPKEEP = "upkeep";

        public const string CULTURE = "culture";

        //Troop
        public const string CAPACITY = "capacity";
        public const string DESTRUCTION = "destruction";
        public const string MONEY_ONLY = "money_only";


        /// <summary>
        /// The two columns have different types in building: specific is REAL and specific_2 is
        /// INTEGER.
        /// </summary>
        public const string SPECIFIC = "specific";

        public const string SPECIFIC_2 = "specific_2";

        public const string DURABILITY = "durability";

        public const string CAPITAL_TYPE = "capital_type";

        public const string BONUS = "bonus";

        public const string IS_RELIGIOUS = "is_religious";

        public const string FOR_CITADEL = "for_citadel";

        //Task 7211 Зомби на карте
        public const string IS_ZOMBIE = "is_zombie";

        /// <summary>
        /// restriction_level is used by troop_restriction. restriction_type is used by both
        /// troop_restriction and building_restriction.
        /// </summary>
        public const string RESTRICTION_LEVEL = "restriction_level";

        public const string RESTRICTION_TYPE = "restriction_type";

        /// <summary>
        /// These mail columns, plus _id, are the ones MAIL_FIELDS and SELECT_MAIL_BY_ID list, in
        /// the same order.
        /// </summary>
        public const string SENDER_ID = "sender_id";

        public const string RECEIVER_ID = "receiver_id";

        public const string SENDER_NAME = "sender_name";

        public const string RECEIVER_NAME = "receiver_name";

        public const string TIME = "time";

        public const string TOPIC = "topic";

        public const string MESSAGE = "message";

        public const string INVITE_ID = "invite_id";

        public const string RECEIVER_READ = "receiver_read";

        public const string SENDER_DELETE = "sender_delete";

        public const string RECEIVER_DELETE = "receiver_delete";

        public const string KEY = "key";

        //Subscription
        public const string MAIL_ID = "mail_id";
        /// <summary>
        /// cost is a column of purchase_type, subscription, timers, fill_warehouse and mercenaries.
        /// In purchase_type it defaults to 0.
        /// </summary>
        public const string COST = "cost";
        public const string LENGTH = "length";
        public const string SUBSCRIPTION_ID = "subscription_id";
        public const string BONUS_TYPE = "bonus_type";
        public const string BONUS_AMOUNT = "bonus_amount";

        //HERO
        public const string HERO_CLASS = "hero_class";
        /// <summary>
        /// These three are TEXT columns of hero_religious_static, so the schema does not enforce
        /// any structure stored inside them.
        /// </summary>
        public const string CITY_BONUSES_JSON = "city_bonuses_json";
        public const string ARMY_BONUSES_JSON = "army_bonuses_json";
        public const string COST_JSON = "cost_json";
        public const string HEALTH_MAX = "health_max";

        public const string USER_COUNT = "user_count";
        public const string CLAN_POINTS = "clan_points";

        public const string READ = "read";

        public const string DETAIL = "detail";

        public const string USER_ID = "user_id";

        public const string ROOM_ID = "room_id";

        public const string BONUSES = "bonuses";

        public const string RATING = "rating";

        public const string SCIENCE_ID = "science_id";

        public const string UNIONSCIENCE_ID = "unionscience_id";

        public const string VALUE_LEVEL = "value_level";

        public const string VALUE_TYPE = "value_type";

        public const string NEED_SCIENCE_ID = "need_science_id";

        public const string NEED_UNIONSCIENCE_ID = "need_unionscience_id";

        public const string CONDITION = "condition";

        public const string TIMER = "timer";

        public const string ALT_DESCRIPTION = "alt_description";

        public const string POINTS = "points";

        public const string T2 = "t2";

        public const string B2 = "b2";

        public const string STATE = "state";

        public const string USER_NAME = "user_name";

        public const string EMAIL = "email";

        public const string PASSWORD = "password";

        /// <summary>
        /// These match the x and y columns that getMapPixelObjects filters on. map_complex instead
        /// stores both coordinates in the single pos column.
        /// </summary>
        public const string X = "x";

        public const string Y = "y";

        public const string Z = "z";

        public const string INVERTED = "inverted";

        /// <summary>
        /// pos packs a map cell as y * 10000 + x, which getMapComplexObjects unpacks with % 10000
        /// and / 10000. For example, 1230045 gives x 45 and y 123.
        /// </summary>
        public const string POS = "pos";

        public const string GROUP_TYPE = "group_type";

        public const string OBJECT_NAME = "object_name";

        public const string IS_HIDDEN = "is_hidden";

        public const string NUM = "num";

        public const string NUM_PART = "num_part";


        public const string ACTIVATE_ESSENCE = "activate_essence";

        public const string ACTIVATE_AMOUNT = "activate_amount";

        public const string COOLDOWN_AMOUNT = "cooldown_amount";

        /// <summary>
        /// ugroup is the grouping column of unionscience. science and achievement use group_type
        /// instead.
        /// </summary>
        public const string UGROUP = "ugroup";

        #endregion Common Field Constants

        #region REPORT SQL Queries

        /// <summary>
        /// The maximum id is aliased as max_id. On an empty report table SQLite still returns one
        /// row, with max_id set to NULL.
        /// </summary>
        internal const string SELECT_LAST_REPORT = "SELECT max(_id) AS max_id FROM report";

        /// <summary>
        /// Rows come back newest first because report ids are ordered descending. The select lists
        /// data before detail, which is the reverse of the column order in CREATE_REPORT.
        /// </summary>
        internal const string SELECT_ALL_REPORT = "SELECT _id, type, time, message, user_id, read, data, detail " +
            " FROM report ORDER BY _id DESC";

        /// <summary>
        /// Unlike the other statements, the id is marked with a {id} token rather than a ?
        /// placeholder, so the number has to be written into the text before the statement runs.
        /// </summary>
        internal const string SET_REPORT_READ = "UPDATE report SET read=1 WHERE _id={id}";

        /// <summary>
        /// Binds three values in order: the report type, the page size, then the number of rows to
        /// skip.
        /// </summary>
        internal const string SELECT_ALL_REPORT_ON_PAGE = "SELECT _id, type, time, message, user_id, read, data, detail " +
            " FROM report WHERE type= ? " +
            " ORDER BY _id DESC LIMIT ? OFFSET ?";

        /// <summary>
        /// Returns rows of the bound type plus the fixed type codes 9, 7, 5 and 4, still paged by
        /// LIMIT and OFFSET. The bound type is always the first argument.
        /// </summary>
        internal const string SELECT_ATTACK_REPORT_ON_PAGE = "SELECT _id, type, time, message, user_id, read, data, detail " +
            " FROM report WHERE (type= ? OR type=9 OR type=7 OR type=5 OR type=4 ) " +
            " ORDER BY _id DESC LIMIT ? OFFSET ?";

        /// <summary>
        /// Like the attack query, but the fixed extra codes are only 7 and 4, which both queries
        /// share.
        /// </summary>
        internal const string SELECT_DEF_REPORT_ON_PAGE = "SELECT _id, type, time, message, user_id, read, data, detail " +
            " FROM report WHERE (type= ? OR type=7 OR type=4 ) " +
            " ORDER BY _id DESC LIMIT ? OFFSET ?";

        #endregion REPORT SQL Queries

        #region Report SQL Queries

        /// <summary>
        /// Because _id is the primary key, this returns at most one row.
        /// </summary>
        internal const string SELECT_REPORT_BY_ID = "SELECT _id, type, time, message, user_id, read, data, detail " +
            " FROM report WHERE _id = ?";

        #endregion Report SQL Queries

        #region Mail SQL Queries

        /// <summary>
        /// The same column list that SELECT_MAIL_BY_ID spells out, kept as a fragment for building
        /// other mail queries.
        /// </summary>
        internal const string MAIL_FIELDS = "_id, sender_id, receiver_id, sender_name, receiver_name, time, topic, message, receiver_read," +
            " sender_delete, receiver_delete, invite_id ";

        internal const string SELECT_MAIL_BY_ID = "SELECT _id, sender_id, receiver_id, sender_name, receiver_name, time, topic, message, receiver_read," +
            " sender_delete, receiver_delete, invite_id " +
            " FROM mail WHERE _id = ?";

        #endregion Mail SQL Queries

        #region Auth SQL Queries
        
        /// <summary>
        /// Has no WHERE clause, so it returns every auth row. Because state is the primary key,
        /// there is at most one row per state value.
        /// </summary>
        internal const string SELECT_AUTH = "SELECT state, user_name, email, password " +
            " FROM auth";

        /// <summary>
        /// WHERE 1=1 matches every row, so this empties the auth table.
        /// </summary>
        internal const string DELETE_FROM_AUTH = "DELETE " +
            " FROM auth WHERE 1=1";

        /// <summary>
        /// The four values bind in the order state, user_name, email, password. Inserting a state
        /// that already exists violates the primary key, so earlier rows must be removed first, for
        /// example with DELETE_FROM_AUTH.
        /// </summary>
        internal const string INSERT_AUTH = "INSERT INTO auth (state, user_name, email, password) VALUES(?, ?, ?, ?)";

        #endregion Auth SQL Queries

        #region Creator strings

        /// <summary>
        /// cost defaults to 0 when an insert omits it.
        /// </summary>
        internal const string CREATE_PURCHASE_TYPE = "CREATE TABLE purchase_type (" +
            "_id  INTEGER NOT NULL," +
            "type  TEXT," +
            "cost  INTEGER DEFAULT 0, " +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// name and description are INTEGER columns. The text-valued parameter sits in the separate
        /// description1_param1 TEXT column, and the image and map_image columns are also TEXT.
        /// </summary>
        internal const string CREATE_BUILDINGS = "CREATE TABLE building (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER," +
            "level  INTEGER," +
            "name  INTEGER," +
            "cost_wood  INTEGER," +
            "cost_stone  INTEGER," +
            "cost_iron  INTEGER," +
            "cost_food  INTEGER," +
            "cost_gold  INTEGER," +
            "location_type  INTEGER," +
            "location_id  INTEGER," +
            "image  TEXT," +
            "map_image  TEXT," +
            "description  INTEGER," +
            "description1  INTEGER," +
            "description1_param1  TEXT," +
            "productivity_amount  REAL," +
            "upkeep  INTEGER," +
            "culture  INTEGER," +
            "specific  REAL," +
            "specific_2  INTEGER," +
            "durability  INTEGER," +
            "capital_type INTEGER," +
            "is_religious  INTEGER," +
            "cost_essence  INTEGER," +
            "for_citadel  INTEGER," +
            "bin_name  TEXT," +
            "sort_type INTEGER," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Several rows can share a building_id, one per productivity entry. No foreign key ties
        /// building_id to building._id, so the schema does not enforce that link.
        /// </summary>
        internal const string CREATE_BUILDING_PRODUCTIVITY = "CREATE TABLE building_productivity (" +
            "_id INTEGER NOT NULL," +
            "building_id INTEGER," +
            "productivity_type INTEGER," +
            "type INTEGER," +
            "amount REAL," +
            "PRIMARY KEY (_id ASC));";

        /// <summary>
        /// A row can hold two restriction groups: value, level, type and need_id, and value2,
        /// level2, type2 and need_id2.
        /// </summary>
        internal const string CREATE_BUILDING_RESTRICTIONS = "CREATE TABLE building_restriction (" +
            "_id  INTEGER NOT NULL," +
            "building_id  INTEGER," +
            "restriction_type  INTEGER," +
            "value  INTEGER," +
            "level  INTEGER," +
            "type  INTEGER," +
            "need_id  INTEGER," +
            "value2  INTEGER," +
            "level2  INTEGER," +
            "type2  INTEGER," +
            "need_id2  INTEGER," +
            "PRIMARY KEY (_id ASC));";

        /// <summary>
        /// type is NOT NULL, so every troop insert must supply it. There is no cost_gold column,
        /// unlike building.
        /// </summary>
        internal const string CREATE_TROOPS = "CREATE TABLE troop (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "name  INTEGER," +
            "image  TEXT," +
            "attack  INTEGER," +
            "defence_inf  INTEGER," +
            "defence_cav  INTEGER," +
            "defence_ran  INTEGER," +
            "speed  INTEGER," +
            "upkeep  INTEGER," +
            "productivity_type  INTEGER," +
            "productivity_amount  REAL," +
            "cost_wood  INTEGER," +
            "cost_stone  INTEGER," +
            "cost_iron  INTEGER," +
            "cost_food  INTEGER," +
            "capacity  INTEGER," +
            "destruction  INTEGER," +
            "money_only  INTEGER," +
            "is_zombie  INTEGER," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Rows link to troop only by the value in troop_id. Uses restriction_level and
        /// restriction_type rather than the level/type pair in building_restriction.
        /// </summary>
        internal const string CREATE_TROOP_RESTRICTIONS = "CREATE TABLE troop_restriction (" +
            "_id  INTEGER NOT NULL," +
            "troop_id  INTEGER," +
            "type  INTEGER," +
            "value  INTEGER," +
            "restriction_level  INTEGER," +
            "restriction_type  INTEGER," +
            "PRIMARY KEY (_id ASC));";

        /// <summary>
        /// Each row gives a REAL bonus for one troop, upgrade type and upgrade level.
        /// </summary>
        internal const string CREATE_TROOP_UPGRADE = "CREATE TABLE troop_upgrade (" +
            "_id  INTEGER NOT NULL," +
            "troop_id  INTEGER," +
            "upgrade_type  INTEGER," +
            "upgrade_level  INTEGER," +
            "bonus  REAL, " +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Every cost and productivity_amount is NOT NULL, so each row must supply all five values.
        /// </summary>
        internal const string CREATE_TROOP_UPGRADE_COST = "CREATE TABLE troop_upgrade_cost (" +
            "_id  INTEGER NOT NULL," +
            "troop_id  INTEGER," +
            "level INTEGER," +
            "cost_wood  INTEGER NOT NULL," +
            "cost_stone  INTEGER NOT NULL," +
            "cost_iron  INTEGER NOT NULL," +
            "cost_food  INTEGER NOT NULL," +
            "productivity_amount  REAL NOT NULL, " +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// type is NOT NULL. name and description are INTEGER, and their _param1 counterparts are
        /// TEXT.
        /// </summary>
        internal const string CREATE_RESEARCH = "CREATE TABLE research (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "data  INTEGER," +
            "name  INTEGER," +
            "name_param1  TEXT," +
            "image  TEXT," +
            "description  INTEGER," +
            "description_param1  TEXT, " +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Has the same seven columns as building_type_research, but in a different order, so code
        /// that reads by column position must follow the order given here.
        /// </summary>
        internal const string CREATE_RESEARCH_RESTRICTIONS = "CREATE TABLE research_restriction (" +
            "_id  INTEGER NOT NULL," +
            "research_id  INTEGER," +
            "building_level  INTEGER," +
            "building_type  INTEGER," +
            "need_id  INTEGER," +
            "type  INTEGER," +
            "value  INTEGER," +
            "PRIMARY KEY (_id ASC));";

        /// <summary>
        /// Same columns as research_restriction, ordered research_id, type, value, building_level,
        /// building_type, need_id.
        /// </summary>
        internal const string CREATE_BUILDING_TYPE_RESEARCH = "CREATE TABLE building_type_research (" +
            "_id  INTEGER NOT NULL," +
            "research_id  INTEGER," +
            "type  INTEGER," +
            "value  INTEGER," +
            "building_level  INTEGER," +
            "building_type  INTEGER," +
            "need_id  INTEGER," +
            "PRIMARY KEY (_id ASC));";

        /// <summary>
        /// _id lacks NOT NULL here, unlike most tables, but it is still the primary key. can_buy
        /// and sort are INTEGER.
        /// </summary>
        internal const string CREATE_SUBSCRIPTION = "CREATE TABLE subscription (" +
            "_id INTEGER," +
            "name INTEGER," +
            "cost INTEGER," +
            "description INTEGER," +
            "description_param1 TEXT," +
            "length INTEGER," +
            "type INTEGER," +
            "can_buy INTEGER," +
            "marketing_type INTEGER," +
            "image  TEXT," +
            "sort  INTEGER," +
            "PRIMARY KEY (_id ASC));";

        /// <summary>
        /// Rows link to subscription through subscription_id. bonus_amount is REAL, so fractional
        /// bonuses survive.
        /// </summary>
        internal const string CREATE_SUBSCRIPTION_BONUS = "CREATE TABLE subscription_bonus (" +
            "_id INTEGER," +
            "subscription_id INTEGER," +
            "bonus_type INTEGER," +
            "bonus_amount REAL," +
            "PRIMARY KEY (_id ASC));";


        /// <summary>
        /// The three _json columns are TEXT, while speed, upkeep and health_max are plain INTEGER
        /// columns.
        /// </summary>
        internal const string CREATE_HERO_RELIGIOUS_STATIC = "CREATE TABLE hero_religious_static (" +
            "_id  INTEGER NOT NULL," +
            "name  INTEGER," +
            "hero_class  INTEGER," +
            "level  INTEGER," +
            "image  TEXT," +
            "city_bonuses_json  TEXT," +
            "army_bonuses_json  TEXT," +
            "cost_json  TEXT," +
            "productivity_amount  REAL," +
            "speed  INTEGER," +
            "upkeep  INTEGER," +
            "health_max  INTEGER," +
            "PRIMARY KEY (_id));";




        /// <summary>
        /// Each row pairs an id with a user count, clan points and a speed value.
        /// </summary>
        internal const string CREATE_CLAN_LEVELS = "CREATE TABLE clan_level (" +
                                                  "_id  INTEGER NOT NULL," +
                                                  "user_count  INTEGER," +
                                                  "clan_points  INTEGER," +
                                                  "speed  INTEGER," +
                                                  "PRIMARY KEY (_id));";

       
        /// <summary>
        /// type and time are NOT NULL, so a report cannot be stored without them. read is an
        /// INTEGER column, and SET_REPORT_READ sets it to 1.
        /// </summary>
        internal const string CREATE_REPORT = "CREATE TABLE report (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "time  INTEGER NOT NULL," +
            "message  TEXT," +
            "user_id  INTEGER," +
            "read  INTEGER," +
            "detail  TEXT," +
            "data  TEXT," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Every column is NOT NULL, so each restriction row must give room_id, type and value.
        /// </summary>
        internal const string CREATE_ROOM_RESTRICTION = "CREATE TABLE room_restriction (" +
            "_id  INTEGER NOT NULL," +
            "room_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "value  INTEGER NOT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// The cost, productivity, image, bonuses and rating columns default to NULL when omitted,
        /// whereas name, description and description_add default to 0.
        /// </summary>
        internal const string CREATE_ROOM = "CREATE TABLE room (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "level  INTEGER NOT NULL," +
            "name  INTEGER DEFAULT 0," +
            "cost_wood  INTEGER  DEFAULT NULL," +
            "cost_food  INTEGER  DEFAULT NULL," +
            "cost_iron  INTEGER  DEFAULT NULL," +
            "cost_stone  INTEGER  DEFAULT NULL," +
            "cost_gold  INTEGER  DEFAULT NULL," +
            "productivity_amount  REAL DEFAULT NULL," +
            "image  TEXT DEFAULT NULL," +
            "description  INTEGER DEFAULT 0," +
            "description_param1  TEXT," +
            "description_add  INTEGER DEFAULT 0," +
            "bonuses  INTEGER DEFAULT NULL," +
            "rating  INEGER DEFAULT NULL," +
            "bin_name  TEXT DEFAULT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Same shape as room up to description_param1, but with group_type in place of the
        /// room-only columns.
        /// </summary>
        internal const string CREATE_SCIENCE = "CREATE TABLE science (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "level  INTEGER NOT NULL," +
            "name  INTEGER DEFAULT 0," +
            "cost_wood  INTEGER  DEFAULT NULL," +
            "cost_food  INTEGER  DEFAULT NULL," +
            "cost_iron  INTEGER  DEFAULT NULL," +
            "cost_stone  INTEGER  DEFAULT NULL," +
            "cost_gold  INTEGER  DEFAULT NULL," +
            "productivity_amount  REAL DEFAULT NULL," +
            "image  TEXT DEFAULT NULL," +
            "description  INTEGER DEFAULT 0," +
            "description_param1  TEXT," +
            "group_type  INTEGER DEFAULT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// value_level and value_type are required, while need_science_id and need_id may be left
        /// NULL.
        /// </summary>
        internal const string CREATE_SCIENCE_RESTRICTION = "CREATE TABLE science_restriction (" +
            "_id  INTEGER NOT NULL," +
            "science_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "value  INTEGER NOT NULL," +
            "value_level  INTEGER NOT NULL," +
            "value_type  INTEGER NOT NULL," +
            "need_science_id  INTEGER DEFAULT NULL," +
            "need_id  INTEGER DEFAULT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Has no cost_gold column. It adds activate_essence, activate_amount, cooldown_amount,
        /// description2 and ugroup.
        /// </summary>
        internal const string CREATE_UNIONSCIENCE = "CREATE TABLE unionscience (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER NOT NULL," +
            "level  INTEGER NOT NULL," +
            "name  INTEGER DEFAULT 0," +
            "cost_wood  INTEGER  DEFAULT NULL," +
            "cost_food  INTEGER  DEFAULT NULL," +
            "cost_iron  INTEGER  DEFAULT NULL," +
            "cost_stone  INTEGER  DEFAULT NULL," +
            "activate_essence  INTEGER  DEFAULT NULL," +
            "productivity_amount  REAL DEFAULT NULL," +
            "activate_amount  REAL DEFAULT NULL," +
            "cooldown_amount  INTEGER DEFAULT NULL," +
            "image  TEXT DEFAULT NULL," +
            "description  INTEGER DEFAULT 0," +
            "description_param1  TEXT," +
            "description2  INTEGER DEFAULT 0," +
            "ugroup  INTEGER  DEFAULT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Mirrors science_restriction but keys on unionscience_id and has no need_id column.
        /// </summary>
        internal const string CREATE_UNIONSCIENCE_RESTRICTION = "CREATE TABLE unionscience_restriction (" +
           "_id  INTEGER NOT NULL," +
           "unionscience_id  INTEGER NOT NULL," +
           "type  INTEGER NOT NULL," +
           "value  INTEGER NOT NULL," +
           "value_level  INTEGER NOT NULL," +
           "value_type  INTEGER NOT NULL," +
           "need_unionscience_id  INTEGER DEFAULT NULL," +
           "PRIMARY KEY (_id));";

        /// <summary>
        /// Uses ac_type where other tables use type. t2 is INTEGER and b2 is TEXT.
        /// </summary>
        internal const string CREATE_ACHIEVEMENT = "CREATE TABLE achievement (" +
            "_id  INTEGER NOT NULL," +
            "ac_type  INTEGER DEFAULT NULL," +
            "group_type  INTEGER DEFAULT NULL," +
            "condition  INTEGER DEFAULT NULL," +
            "level  INTEGER DEFAULT NULL," +
            "name  INTEGER DEFAULT 0," +
            "description  INTEGER DEFAULT 0," +
            "alt_description  INTEGER DEFAULT 0," +
            "points  INTEGER DEFAULT 0," +
            "t2  INTEGER DEFAULT NULL," +
            "b2  TEXT DEFAULT NULL," +
            "icon_name  TEXT DEFAULT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Unlike most tables, name here is TEXT rather than INTEGER.
        /// </summary>
        internal const string CREATE_ACHIEVEMENT_REWARD_TYPE = "CREATE TABLE achievement_reward_type (" +
            "_id  INTEGER NOT NULL," +
            "name  TEXT DEFAULT NULL," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Similar to achievement but with a plain type column, a description_param1 TEXT column,
        /// and no points, group_type, t2 or b2.
        /// </summary>
        internal const string CREATE_ACHIEVEMENT_CLAN = "CREATE TABLE achievement_clan (" +
           "_id  INTEGER NOT NULL," +
           "type  INTEGER DEFAULT NULL," +
           "condition  INTEGER DEFAULT NULL," +
           "level  INTEGER DEFAULT NULL," +
           "name  INTEGER DEFAULT 0," +
           "description  INTEGER DEFAULT 0," +
           "description_param1  TEXT," +
           "alt_description  INTEGER DEFAULT 0," +
           "icon_name  TEXT DEFAULT NULL," +
           "PRIMARY KEY (_id));";

        /// <summary>
        /// Keyed by state rather than _id, so the table holds at most one credentials row per state
        /// value.
        /// </summary>
        internal const string CREATE_AUTH = "CREATE TABLE auth (" +
           "state  INTEGER NOT NULL," +
           "user_name  TEXT DEFAULT NULL," +
           "email  TEXT DEFAULT NULL," +
           "password  TEXT DEFAULT NULL," +
           "PRIMARY KEY (state));";

        /// <summary>
        /// type is NOT NULL, and image may be NULL.
        /// </summary>
        internal const string CREATE_AVATAR = "CREATE TABLE avatar (" +
           "_id  INTEGER NOT NULL," +
           "image  TEXT DEFAULT NULL," +
           "type  INTEGER NOT NULL," +
           "PRIMARY KEY (_id));";

        /// <summary>
        /// Rewards are split into the gain_ columns, and time_to_complete and priority are INTEGER
        /// columns.
        /// </summary>
        internal const string CREATE_QUEST = "CREATE TABLE quest (" +
            "_id  INTEGER NOT NULL," +
            "name  INTEGER DEFAULT 0," +
            "name_param1  TEXT," +
            "task  INTEGER DEFAULT 0," +
            "task_param1  TEXT," +
            "description  INTEGER DEFAULT 0," +
            "description_param1  TEXT," +
            "gain_wood  INTEGER," +
            "gain_iron  INTEGER," +
            "gain_food  INTEGER," +
            "gain_stone  INTEGER," +
            "gain_gold  INTEGER," +
            "type  INTEGER," +
            "time_to_complete  INTEGER," +
            "priority  INTEGER," +
            "icon_image  TEXT," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Each row links one quest_id to one condition_id, so a quest can have several conditions.
        /// </summary>
        internal const string CREATE_QUEST_CONDITION = "CREATE TABLE quest_condition (" +
           "_id  INTEGER NOT NULL," +
           "quest_id  INTEGER," +
           "condition_id  INTEGER," +
           "PRIMARY KEY (_id));";

        /// <summary>
        /// Each row gives a quest_id with an INTEGER type and data pair.
        /// </summary>
        internal const string CREATE_QUEST_RESTRICTION = "CREATE TABLE quest_restriction (" +
            "_id  INTEGER NOT NULL," +
            "quest_id  INTEGER," +
            "type  INTEGER," +
            "data  INTEGER," +
            "PRIMARY KEY (_id));";

        /// <summary>
        /// Creates the table whose _id values quest_condition.condition_id refers to. No foreign
        /// key enforces that reference.
        /// </summary>
        internal const string CREATE_CONDITION = "CREATE TABLE condition (" +
            "_id  INTEGER NOT NULL," +
            "type  INTEGER," +
            "data  INTEGER," +
            "PRIMARY KEY (_id));";


        /// <summary>
        /// amount and cost are INTEGER, and image is TEXT.
        /// </summary>
        internal const string CREATE_TIMERS = "CREATE TABLE timers (" +
           "_id  INTEGER NOT NULL," +
           "description  INTEGER," +
           "description_param1  TEXT," +
           "amount  INTEGER," +
           "cost  INTEGER," +
           "image  TEXT," +
           "PRIMARY KEY (_id));";

        /// <summary>
        /// procent is an INTEGER column, and marketing_type is INTEGER, as in subscription and
        /// mercenaries.
        /// </summary>
        internal const string CREATE_FILL_WAREHOUSE = "CREATE TABLE fill_warehouse (" +
           "_id  INTEGER NOT NULL," +
           "description  INTEGER," +
           "description_param1  TEXT," +
           "procent  INTEGER," +
           "cost  INTEGER," +
           "marketing_type  INTEGER," +
           "image  TEXT," +
           "PRIMARY KEY (_id));";

        /// <summary>
        /// Links to troop only by the troop_id value. amount and amount_max are separate INTEGER
        /// columns.
        /// </summary>
        internal const string CREATE_MERCENARIES = "CREATE TABLE mercenaries (" +
           "_id  INTEGER NOT NULL," +
           "description  INTEGER," +
           "description_param1  TEXT," +
           "troop_id  INTEGER," +
           "troop_count  INTEGER," +
           "cost  INTEGER," +
           "production_time  INTEGER," +
           "amount  INTEGER," +
           "amount_max  INTEGER," +
           "marketing_type  INTEGER," +
           "PRIMARY KEY (_id));";


        /// <summary>
        /// Holds only an id and an INTEGER culture_points value per row.
        /// </summary>
        internal const string CREATE_CULTURE_CITY_COUNT = "CREATE TABLE culture_city_count (" +
           "_id  INTEGER NOT NULL," +
           "culture_points  INTEGER," +
           "PRIMARY KEY (_id));";


        #endregion Creator strings
    }

}
