namespace feudals2
{
    /// <summary>
    /// The Class EventType.
    /// </summary>
    public class EventType
    {
        /// <summary>
        /// The EVEN t_ USE r_ TAP.
        /// </summary>
        public const int EVENT_USER_TAP = 1;

        /// <summary>
        /// The EVEN t_ USE r_ TA p_ T o_ SCENE.
        /// </summary>
        public const int USER_TAP_TO_SCENE = 1;

        /// <summary>
        /// The EVEN t_ USE r_ TA p_ T o_ OBJECT.
        /// </summary>
        public const int USER_TAP_TO_OBJECT = 2;

        /// <summary>
        /// The EVEN t_ USE r_ TA p_ T o_ WORL d_ OBJECT.
        /// </summary>
        public const int USER_TAP_TO_WORLD_OBJECT = 3;

        /// <summary>
        /// The EVEN t_ USE r_ TA p_ T o_ U i_ B y_ SID.
        /// </summary>
        public const int USER_TAP_TO_UI_BY_SID = 11;

        /// <summary>
        /// The EVEN t_ USE r_ ZOO m_ MAP.
        /// </summary>
        public const int EVENT_USER_ZOOM_MAP = 2;

        /// <summary>
        /// The EVEN t_ USE r_ SCRO ll_ MAP.
        /// </summary>
        public const int EVENT_USER_SCROLL_MAP = 3;

        /// <summary>
        /// The EVEN t_ SCIENCE.
        /// </summary>
        public const int EVENT_SCIENCE = 4;

        /// <summary>
        /// The SCIENC e_ STAR t_ RESEARCH.
        /// </summary>
        public const int SCIENCE_START_RESEARCH = 1;

        /// <summary>
        /// The SCIENC e_ EN d_ RESEARCH.
        /// </summary>
        public const int SCIENCE_END_RESEARCH = 2;

        /// <summary>
        /// The SCIENC e_ ACCELERAT e_ RESEARCH.
        /// </summary>
        public const int SCIENCE_ACCELERATE_RESEARCH = 3;

        /// <summary>
        /// The SCIENC e_ STAR t_ UNI t_ RESEARCH.
        /// </summary>
        public const int SCIENCE_START_UNIT_RESEARCH = 4;

        /// <summary>
        /// The SCIENC e_ E n d_ UNI t_ RESEARCH.
        /// </summary>
        public const int SCIENCE_END_UNIT_RESEARCH = 5;

        /// <summary>
        /// The SCIENC e_ ACCELERAT e_ UNI t_ RESEARCH.
        /// </summary>
        public const int SCIENCE_ACCELERATE_UNIT_RESEARCH = 6;

        /// <summary>
        /// The EVEN t_ ARMY.
        /// </summary>
        public const int EVENT_ARMY = 5;

        /// <summary>
        /// The AR m y_ STAR t_ HIRIN g_ UNITS.
        /// </summary>
        public const int ARMY_START_HIRING_UNITS = 1;

        /// <summary>
        /// The AR m y_ EN d_ HIRIN g_ UNIT.
        /// </summary>
        public const int ARMY_END_HIRING_UNIT = 2;

        /// <summary>
        /// The AR m y_ ACCELERAT e_ HIRIN g_ UNITS.
        /// </summary>
        public const int ARMY_ACCELERATE_HIRING_UNITS = 3;

        /// <summary>
        /// The AR m y_ STAR t_ HIRIN g_ MERCENARY.
        /// </summary>
        public const int ARMY_START_HIRING_MERCENARY = 4;

        /// <summary>
        /// The ARM y_ STAR t_ MOVE.
        /// </summary>
        public const int ARMY_START_MOVE = 5;

        /// <summary>
        /// The AR m y_ FINIS h_ MOVE.
        /// </summary>
        public const int ARMY_FINISH_MOVE = 6;

        /// <summary>
        /// The AR m y_ SEN d_ CHANG e_ TROO p_ COUNT.
        /// </summary>
        public const int ARMY_SEND_CHANGE_TROOP_COUNT = 7;

        /// <summary>
        /// The EVEN t_ USE r_ WINDO w_ ACTIONS.
        /// </summary>
        public const int EVENT_USER_WINDOW_ACTIONS = 6;

        /// <summary>
        /// The USE r_ WINDO w_ CLOSE.
        /// </summary>
        public const int USER_WINDOW_CLOSE = 1;

        /// <summary>
        /// The USE r_ WINDO w_ SHOW.
        /// </summary>
        public const int USER_WINDOW_SHOW = 2;

        /// <summary>
        /// The USE r_ WINDO w_ HID e_ KEYBOARD.
        /// </summary>
        public const int USER_WINDOW_HIDE_KEYBOARD = 3;

        /// <summary>
        /// The EVEN t_ MAIL.
        /// </summary>
        public const int EVENT_MAIL = 7;

        /// <summary>
        /// The MAI l_ SEND.
        /// </summary>
        public const int MAIL_SEND = 1;

        /// <summary>
        /// The MAI l_ TAKE.
        /// </summary>
        public const int MAIL_TAKE = 2;

        /// <summary>
        /// The EVEN t_ BUILDING.
        /// </summary>
        public const int EVENT_BUILDING = 8;

        /// <summary>
        /// The BUILDIN g_ STAR t_ BUILD.
        /// </summary>
        public const int BUILDING_START_BUILD = 1;

        /// <summary>
        /// The BUILDIN g_ EN d_ BUILD.
        /// </summary>
        public const int BUILDING_END_BUILD = 2;

        /// <summary>
        /// The BUILDIN g_ ACCELERAT e_ BUILD.
        /// </summary>
        public const int BUILDING_ACCELERATE_BUILD = 3;

        /// <summary>
        /// The BUILDIN g_ DESTROY.
        /// </summary>
        public const int BUILDING_DESTROY = 4;

        /// <summary>
        /// The EVEN t_ REPORT.
        /// </summary>
        public const int EVENT_REPORT = 9;

        /// <summary>
        /// The REPOR t_ TTACK.
        /// </summary>
        public const int REPORT_ATTACK = 1;

        /// <summary>
        /// The REPOR t_ DEFENCE.
        /// </summary>
        public const int REPORT_DEFENCE = 2;

        /// <summary>
        /// The REPORT_CAMPAIGN_POINT_TAKEN_SUCCESS
        /// </summary>
        public const int REPORT_CAMPAIGN_POINT_TAKED_SUCCESS = 3;

        /// <summary>
        /// The SYSTE m_ GAM e_ CLOSE.
        /// </summary>
        public const int SYSTEM_GAME_CLOSE = 1;

        /// <summary>
        /// The SYSTE m_ GAM e_ PAUSE.
        /// </summary>
        public const int SYSTEM_GAME_PAUSE = 2;

        /// <summary>
        /// The SYSTE m_ GAM e_ START.
        /// </summary>
        public const int SYSTEM_GAME_START = 3;

        /// <summary>
        /// The SYSTE m_ REQUIR e_ SERVICE.
        /// </summary>
        public const int SYSTEM_REQUIRE_SERVICE = 4;

        /// <summary>
        /// The SYSTE m_ PUS h_ RESPONSE.
        /// </summary>
        public const int SYSTEM_PUSH_RESPONSE = 5;

        /// <summary>
        /// The SYSTE m_ SERVE r_ AWAR d_ STATUS.
        /// </summary>
        public const int SYSTEM_SERVER_AWARD_STATUS = 6;

        /// <summary>
        /// Event activity fro mtutorial client
        /// </summary>
        public const int EVENT_SYSTEM_ACTIVITY = 10;

        /// <summary>
        /// The get event id by abbr.
        /// </summary>
        /// <param name="abbr">The abbr.</param>
        /// <returns>The <see cref="int"/>.</returns>
        public static int getEventIdByAbbr(string abbr)
        {
            string upperAbbr = abbr.ToUpper();

            if (upperAbbr.Equals("EVENT_USER_TAP"))
            {
                return EVENT_USER_TAP;
            }
            if (upperAbbr.Equals("EVENT_USER_ZOOM_MAP"))
            {
                return EVENT_USER_ZOOM_MAP;
            }
            if (upperAbbr.Equals("EVENT_USER_SCROLL_MAP"))
            {
                return EVENT_USER_SCROLL_MAP;
            }
            if (upperAbbr.Equals("EVENT_SCIENCE"))
            {
                return EVENT_SCIENCE;
            }
            if (upperAbbr.Equals("EVENT_ARMY"))
            {
                return EVENT_ARMY;
            }
            if (upperAbbr.Equals("EVENT_USER_WINDOW_ACTIONS"))
            {
                return EVENT_USER_WINDOW_ACTIONS;
            }
            if (upperAbbr.Equals("EVENT_MAIL"))
            {
                return EVENT_MAIL;
            }
            if (upperAbbr.Equals("EVENT_BUILDING"))
            {
                return EVENT_BUILDING;
            }
            if (upperAbbr.Equals("EVENT_REPORT"))
            {
                return EVENT_REPORT;
            }
            if (upperAbbr.Equals("EVENT_SYSTEM_ACTIVITY"))
            {
                return EVENT_SYSTEM_ACTIVITY;
            }

            return 0;
        }

        /// <summary>
        /// The get event name by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string getEventNameById(int id)
        {
            switch (id)
            {
                case EVENT_USER_TAP:
                    return "EVENT_USER_TAP";
                case EVENT_USER_ZOOM_MAP:
                    return "EVENT_USER_ZOOM_MAP";
                case EVENT_USER_SCROLL_MAP:
                    return "EVENT_USER_SCROLL_MAP";
                case EVENT_SCIENCE:
                    return "EVENT_SCIENCE";
                case EVENT_ARMY:
                    return "EVENT_ARMY";
                case EVENT_USER_WINDOW_ACTIONS:
                    return "EVENT_USER_WINDOW_ACTIONS";
                case EVENT_MAIL:
                    return "EVENT_MAIL";
                case EVENT_BUILDING:
                    return "EVENT_BUILDING";
                case EVENT_REPORT:
                    return "EVENT_REPORT";
                case EVENT_SYSTEM_ACTIVITY:
                    return "EVENT_SYSTEM_ACTIVITY";
            }

            return "Error!";
        }

        /// <summary>
        /// The get sub event id by abbr.
        /// </summary>
        /// <param name="abbr">The abbr.</param>
        /// <returns>The <see cref="int"/>.</returns>
        public static int getSubEventIdByAbbr(string abbr)
        {
            var upperAbbr = abbr.ToUpper();
            upperAbbr = upperAbbr.Trim();
            if (upperAbbr.Equals("USER_TAP_TO_SCENE"))
            {
                return USER_TAP_TO_SCENE;
            }
            if (upperAbbr.Equals("USER_TAP_TO_OBJECT"))
            {
                return USER_TAP_TO_OBJECT;
            }
            if (upperAbbr.Equals("USER_TAP_TO_WORLD_OBJECT"))
            {
                return USER_TAP_TO_WORLD_OBJECT;
            }
            if (upperAbbr.Equals("USER_TAP_TO_UI_BY_SID"))
            {
                return USER_TAP_TO_UI_BY_SID;
            }
            if (upperAbbr.Equals("SCIENCE_START_RESEARCH"))
            {
                return SCIENCE_START_RESEARCH;
            }
            if (upperAbbr.Equals("SCIENCE_END_RESEARCH"))
            {
                return SCIENCE_END_RESEARCH;
            }
            if (upperAbbr.Equals("SCIENCE_ACCELERATE_RESEARCH"))
            {
                return SCIENCE_ACCELERATE_RESEARCH;
            }
            if (upperAbbr.Equals("SCIENCE_START_UNIT_RESEARCH"))
            {
                return SCIENCE_START_UNIT_RESEARCH;
            }
            if (upperAbbr.Equals("SCIENCE_END_UNIT_RESEARCH"))
            {
                return SCIENCE_END_UNIT_RESEARCH;
            }
            if (upperAbbr.Equals("SCIENCE_ACCELERATE_UNIT_RESEARCH"))
            {
                return SCIENCE_ACCELERATE_UNIT_RESEARCH;
            }
            if (upperAbbr.Equals("ARMY_START_HIRING_UNITS"))
            {
                return ARMY_START_HIRING_UNITS;
            }
            if (upperAbbr.Equals("ARMY_END_HIRING_UNIT"))
            {
                return ARMY_END_HIRING_UNIT;
            }
            if (upperAbbr.Equals("ARMY_ACCELERATE_HIRING_UNITS"))
            {
                return ARMY_ACCELERATE_HIRING_UNITS;
            }
            if (upperAbbr.Equals("ARMY_START_HIRING_MERCENARY"))
            {
                return ARMY_START_HIRING_MERCENARY;
            }
            if (upperAbbr.Equals("ARMY_START_MOVE"))
            {
                return ARMY_START_MOVE;
            }
            if (upperAbbr.Equals("ARMY_FINISH_MOVE"))
            {
                return ARMY_FINISH_MOVE;
            }
            if (upperAbbr.Equals("ARMY_SEND_CHANGE_TROOP_COUNT"))
            {
                return ARMY_SEND_CHANGE_TROOP_COUNT;
            }
            if (upperAbbr.Equals("USER_WINDOW_CLOSE"))
            {
                return USER_WINDOW_CLOSE;
            }
            if (upperAbbr.Equals("USER_WINDOW_SHOW"))
            {
                return USER_WINDOW_SHOW;
            }
            if (upperAbbr.Equals("USER_WINDOW_HIDE_KEYBOARD"))
            {
                return USER_WINDOW_HIDE_KEYBOARD;
            }
            if (upperAbbr.Equals("MAIL_SEND"))
            {
                return MAIL_SEND;
            }
            if (upperAbbr.Equals("MAIL_TAKE"))
            {
                return MAIL_TAKE;
            }
            if (upperAbbr.Equals("BUILDING_START_BUILD"))
            {
                return BUILDING_START_BUILD;
            }
            if (upperAbbr.Equals("BUILDING_END_BUILD"))
            {
                return BUILDING_END_BUILD;
            }
            if (upperAbbr.Equals("BUILDING_ACCELERATE_BUILD"))
            {
                return BUILDING_ACCELERATE_BUILD;
            }
            if (upperAbbr.Equals("BUILDING_DESTROY"))
            {
                return BUILDING_DESTROY;
            }
            if (upperAbbr.Equals("REPORT_ATTACK"))
            {
                return REPORT_ATTACK;
            }
            if (upperAbbr.Equals("REPORT_DEFENCE"))
            {
                return REPORT_DEFENCE;
            }
            if (upperAbbr.Equals("REPORT_CAMPAIGN_POINT_TAKED_SUCCESS"))
            {
                return REPORT_CAMPAIGN_POINT_TAKED_SUCCESS;
            }
            if (upperAbbr.Equals("SYSTEM_GAME_CLOSE"))
            {
                return SYSTEM_GAME_CLOSE;
            }
            if (upperAbbr.Equals("SYSTEM_GAME_PAUSE"))
            {
                return SYSTEM_GAME_PAUSE;
            }
            if (upperAbbr.Equals("SYSTEM_GAME_START"))
            {
                return SYSTEM_GAME_START;
            }
            if (upperAbbr.Equals("SYSTEM_REQUIRE_SERVICE"))
            {
                return SYSTEM_REQUIRE_SERVICE;
            }
            if (upperAbbr.Equals("SYSTEM_PUSH_RESPONSE"))
            {
                return SYSTEM_PUSH_RESPONSE;
            }
            if (upperAbbr.Equals("SYSTEM_SERVER_AWARD_STATUS"))
            {
                return SYSTEM_SERVER_AWARD_STATUS;
            }

            return 0;
        }

        /// <summary>
        /// The get sub event name by id.
        /// </summary>
        /// <param name="typeId">The type Id.</param>
        /// <param name="subTypeId">The sub type Id.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string getSubEventNameById(int typeId, int subTypeId)
        {
            switch (typeId * 1000 + subTypeId)
            {
                case 1001:
                    return "USER_TAP_TO_SCENE";
                case 1002:
                    return "USER_TAP_TO_OBJECT";
                case 1003:
                    return "USER_TAP_TO_WORLD_OBJECT";
                case 1011:
                    return "USER_TAP_TO_UI_BY_SID";
                case 4001:
                    return "SCIENCE_START_RESEARCH";
                case 4002:
                    return "SCIENCE_END_RESEARCH";
                case 4003:
                    return "SCIENCE_ACCELERATE_RESEARCH";
                case 4004:
                    return "SCIENCE_START_UNIT_RESEARCH";
                case 4005:
                    return "SCIENCE_END_UNIT_RESEARCH";
                case 4006:
                    return "SCIENCE_ACCELERATE_UNIT_RESEARCH";
                case 5001:
                    return "ARMY_START_HIRING_UNITS";
                case 5002:
                    return "ARMY_END_HIRING_UNIT";
                case 5003:
                    return "ARMY_ACCELERATE_HIRING_UNITS";
                case 5004:
                    return "ARMY_START_HIRING_MERCENARY";
                case 5005:
                    return "ARMY_START_MOVE";
                case 5006:
                    return "ARMY_FINISH_MOVE";
                case 5007:
                    return "ARMY_SEND_CHANGE_TROOP_COUNT";
                case 6001:
                    return "USER_WINDOW_CLOSE";
                case 6002:
                    return "USER_WINDOW_SHOW";
                case 6003:
                    return "USER_WINDOW_HIDE_KEYBOARD";
                case 7001:
                    return "MAIL_SEND";
                case 7002:
                    return "MAIL_TAKE";
                case 8001:
                    return "BUILDING_START_BUILD";
                case 8002:
                    return "BUILDING_END_BUILD";
                case 8003:
                    return "BUILDING_ACCELERATE_BUILD";
                case 8004:
                    return "BUILDING_DESTROY";
                case 9001:
                    return "REPORT_ATTACK";
                case 9002:
                    return "REPORT_DEFENCE";
                case 9003:
                    return "REPORT_CAMPAIGN_POINT_TAKED_SUCCESS";
                case 10001:
                    return "SYSTEM_GAME_CLOSE";
                case 10002:
                    return "SYSTEM_GAME_PAUSE";
                case 10003:
                    return "SYSTEM_GAME_START";
                case 10004:
                    return "SYSTEM_REQUIRE_SERVICE";
                case 10005:
                    return "SYSTEM_PUSH_RESPONSE";
                case 10006:
                    return "SYSTEM_SERVER_AWARD_STATUS";
            }

            return "Error!";
        }
    }
}
