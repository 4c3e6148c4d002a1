/*
 * Holds names, a version number and SQLite statements for a quest database. Each content table
 * (award, clause, condition, do, event_for_need, functions, func_param, need, quest) pairs a DROP
 * IF EXISTS with a plain CREATE, so the drop must run first or the create fails on an existing
 * table. The three state tables instead use CREATE IF NOT EXISTS, so re-running their creates
 * keeps stored rows, and only their DROP statements clear them. Rows refer to each other through
 * INTEGER columns such as quest_id, condition_id and need_id, with no FOREIGN KEY clauses, so the
 * schema does not enforce those links.
 */
namespace feudals2
{
	public class DatabaseQuestConstants
	{
		public const bool SHOW_DATABASE_LOG = true;
		public const string SAVE_DB_NAME = "feudals2questsave.db";
		public const string MAIN_DB_NAME = "feudals2quest";
		public const string DB_ASSETS_PATH = "db/feudals2quest";
		public const int DB_VERSION = 16;
		public const int DB_FILES_COPY_BUFFER_SIZE = 8192;
		internal const string DROP_AWARD = "DROP TABLE IF EXISTS \"award\";";
		/// <summary>
		/// "order" is an SQL keyword, so it is double-quoted to serve as a column name here and in
		/// the other tables.
		/// </summary>
		internal const string CREATE_AWARD = "CREATE TABLE \"award\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"order\"  INTEGER, \"text\"  TEXT, \"icon\"  TEXT, \"quest_id\"  INTEGER );";
		internal const string DROP_CLAUSE = "DROP TABLE IF EXISTS \"clause\";";
		internal const string CREATE_CLAUSE = "CREATE TABLE \"clause\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"quest_id\"  INTEGER, \"order\"  INTEGER, \"need_count\"  INTEGER, \"finish_collection_name\"  TEXT, \"name\"  TEXT, \"find_object_name\"  TEXT, \"find_object_id\"  INTEGER);";
		internal const string DROP_CONDITION = "DROP TABLE IF EXISTS \"condition\";";
		internal const string CREATE_CONDITION = "CREATE TABLE \"condition\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"quest_id\"  INTEGER, \"name\"  TEXT, \"endflag\"  INTEGER, \"timeout\"  INTEGER, \"clause\"  INTEGER);";
		internal const string DROP_DO = "DROP TABLE IF EXISTS \"do\";";
		/// <summary>
		/// The table name do is also an SQL keyword in SQLite, which is why both statements naming
		/// it quote it.
		/// </summary>
		internal const string CREATE_DO = "CREATE TABLE \"do\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"sub_block\"  INTEGER, \"condition_id\"  INTEGER, \"order\"  INTEGER);";
		internal const string DROP_EVENTS = "DROP TABLE IF EXISTS \"event_for_need\";";
		internal const string CREATE_EVENTS = "CREATE TABLE \"event_for_need\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"need_id\"  INTEGER, \"event_subevent\"  INTEGER, \"order\"  INTEGER, \"logical_operation\"  INTEGER, \"param_num\"  INTEGER, \"operation\"  INTEGER, \"number_value\"  REAL, \"string_value\"  TEXT);";
		internal const string DROP_FUNCTIONS = "DROP TABLE IF EXISTS \"functions\";";
		internal const string CREATE_FUNCTIONS = "CREATE TABLE \"functions\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"name\"  TEXT);";
		internal const string DROP_FUNCPARAMS = "DROP TABLE IF EXISTS \"func_param\";";
		internal const string CREATE_FUNCPARAMS = "CREATE TABLE \"func_param\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"order\"  INTEGER, \"do_id\"  INTEGER, \"string_value\"  TEXT, \"event_subevent\"  INTEGER, \"event_param_num\"  INTEGER, \"function_id\"  INTEGER);";
		internal const string DROP_NEED = "DROP TABLE IF EXISTS \"need\";";
		/// <summary>
		/// need rows attach to a condition through base_condition_id and carry a
		/// quest_condition_id; event_for_need rows then attach to a need through need_id.
		/// </summary>
		internal const string CREATE_NEED = "CREATE TABLE \"need\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"base_condition_id\"  INTEGER, \"order\"  INTEGER, \"logical_operation\"  INTEGER, \"type\"  INTEGER, \"quest_condition_id\"  INTEGER, \"variable_name\"  TEXT, \"variable_operation\"  INTEGER, \"variable_value\"  REAL, \"quest_or_condition_negation\"  INTEGER, \"sub_block\" INTEGER);";
		internal const string DROP_QUEST = "DROP TABLE IF EXISTS \"quest\";";
		internal const string CREATE_QUEST = "CREATE TABLE \"quest\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, \"name\"  TEXT, \"maxtime\"  INTEGER, \"title\"  TEXT, \"description\"  TEXT, \"chapter\"  INTEGER, \"questgiver\"  TEXT, \"questicon\"  TEXT, \"finaldescription\"  TEXT, \"adventure\"  INTEGER);";
		internal const string DROP_CLAUSE_STATE = "DROP TABLE IF EXISTS \"clause_state\";";
		/// <summary>
		/// State rows key progress by quest_name text rather than by quest id, so they match quests
		/// by name.
		/// </summary>
		internal const string CREATE_CLAUSE_STATE = "CREATE TABLE IF NOT EXISTS \"clause_state\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"quest_name\"  TEXT, \"clause_num\"  INTEGER, \"value\"  INTEGER);";
		internal const string DROP_CONDITION_STATE = "DROP TABLE IF EXISTS \"condition_state\";";
		internal const string CREATE_CONDITION_STATE = "CREATE TABLE IF NOT EXISTS \"condition_state\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"quest_name\"  TEXT, \"condition_name\"  TEXT, \"is_accomplishment\"  INTEGER);";
		internal const string DROP_VARIABLE_STATE = "DROP TABLE IF EXISTS \"variable_state\";";
		internal const string CREATE_VARIABLE_STATE = "CREATE TABLE IF NOT EXISTS \"variable_state\" (\"id\"  INTEGER PRIMARY KEY AUTOINCREMENT, \"quest_name\"  TEXT, \"variable_name\"  TEXT, \"variable_value\"  INTEGER);";

		/// <summary>
		/// Both lookups ignore countryCode and return fixed names that carry the .db extension,
		/// unlike MAIN_DB_NAME and DB_ASSETS_PATH.
		/// </summary>
		public static string getMainDBAssetsPath(string countryCode)
		{
			return "db/feudals2quest.db";
		}

		public static string getMainDBName(string countryCode)
		{
			return "feudals2quest.db";
		}
	}
}
