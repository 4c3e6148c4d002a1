/*
 * Holds integer constants shared by the clan, castle and room windows: zero markers for "none" or
 * a default, the first page number, window show types and room build options. Three of them copy
 * values from other types (Acceleration.Type.ROOM, PremiumControl.CATEGORY_RESOURCES and
 * PremiumWindow.ShowType.PREMIUM_ITEMS), so callers can take them all from this one class.
 */
namespace feudals2
{
    // Constants of the clan and room windows
    public class ConstType
    {
        public const int NO_CLAN = 0;
        public const int NO_CLAN_HALL = 0;
        public const int NO_ACTIVITIES = 0;
        public const int PAGE_FIRST = 1;
        public const int DEFAULT_ARMY = 0;
        public const int MAP_WIDTH = 10000;
        public const int TIME_SECONOD_DIVIDER = 1000;
        public const int MOVE_YOU_TRAVEL = 3;
        public const int CALLER_ID_GET_ARMIES_FROM_CLAN = 2197;
        public const int ARMY_CLAN_ATTACK = 0;
        public const int HEADER_4_ALLIES_SECTOR_INDEX = 1;
        public const int CLANHALL_ATTACKS = 1;
        // category of ClanScienceControl (1 = the first one)
        public const int CLANSENCE_CATEGORY = 1;

        // show types of the windows opened from the clan and castle windows (AnimatedControlWithHeader.SHOW_REMAIN_HEADER)
        public const int CLAN_CLANHALL = 11;
        /// <summary>
        /// These all equal 11, as CLAN_CLANHALL does, so a receiving window gets the same number
        /// whichever of them is passed and cannot tell them apart by value.
        /// </summary>
        public const int SCIENCES_ALL = 11;
        public const int CLAN_RATING = 11;
        public const int CLAN_CLAN_INFO = 11;
        public const int CLAN_CLAN_STATISTICS = 11;
        public const int CLAN_CLAN_NEWS = 11;
        public const int CLAN_CLANLIST = 11;
        public const int CLAN_CLAN_PUBLIC_PURSE = 11;
        public const int CLAN_CLAN_ALLIES_ATTACS = 11;
        public const int CLAN_ALLIES_ATTACKS = 11;
        public const int CLAN_ATTACKS = 11;
        public const int CLAN_CLAN_HELP = 11;
        public const int CLAN_CLAN_ME = 11;
        public const int BUILDING_INFO_COUNTRY = 11;
        public const int RESPECT_COUNTRY = 11;
        public const int ROOM_INFO_NOT_ACTIVE = 11;

        /// <summary>
        /// The room state values (1, 2) and the build payment values (0, 1) are separate sets;
        /// ROOM_BUILD_FOR_GOLD and ROOM_STATE_BUILD are both 1, so only the context tells them
        /// apart.
        /// </summary>
        public const int ROOM_STATE_BUILD = 1;
        public const int ROOM_STATE_UPGRADE = 2;
        public const int ROOM_BUILD_FOR_RESOURCES = 0;
        public const int ROOM_BUILD_FOR_GOLD = 1;
        /// <summary>
        /// These are compile-time copies of the other types' values, so they follow those values
        /// when the code is rebuilt.
        /// </summary>
        public const int ACCELERATE_ROOM = (int)Acceleration.Type.ROOM;
        public const int PURCHASE_ACTIVATE_ROOM_BONUS = 4;
        public const int PREMIUM_RESOURCES_OTHER = PremiumControl.CATEGORY_RESOURCES;
        public const int ASSISTANT_ROOM = (int)PremiumWindow.ShowType.PREMIUM_ITEMS;
    }
}
