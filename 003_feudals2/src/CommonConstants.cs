/*
 * Gathers lookup tables and constants used across the game. Table<T> is an int-keyed Dictionary
 * whose get answers null for an unknown id, while its indexer throws. The items, productivityType
 * and restrictionType tables are filled once during type initialization. Their entries serve as
 * dictionary keys elsewhere, so callers must take the instances from these tables.
 * binAccociateDict is built from the binName enum at the same time. The rest are plain constants:
 * ids, tile sizes and positions, and child and sprite names looked up as strings.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    // The game's constants: items (resources), productivity and restriction types, map object names, tile sizes,
    // names of window children and sprites
    public class CommonConstants
    {
        // a table by id; get() answers null for an unknown id
        public class Table<T> : Dictionary<int, T> where T : class
        {
            /// <summary>
            /// TryGetValue leaves value at its default, null for a class, when the id is missing.
            /// So items.get(2007) gives null, where items[2007] would throw KeyNotFoundException.
            /// </summary>
            public T get(int id)
            {
                T value;
                TryGetValue(id, out value);
                return value;
            }
        }

        // an item: a resource of a city, or gold
        public class Items
        {
            /// <summary>
            /// None of Items, ProductivityType or RestrictionType overrides Equals or GetHashCode,
            /// so as dictionary keys they compare by reference.
            /// </summary>
            private readonly int id;
            private readonly string pic;

            public Items(int id, string pic)
            {
                this.id = id;
                this.pic = pic;
            }

            public int Id() { return id; }

            public string Smallpic() { return pic; }

            /// <summary>
            /// Returns the same picture as Smallpic.
            /// </summary>
            public string Bigpic() { return pic; }
        }

        // a productivity of a city (building, research, science, troops ...), the key of City.productivity
        public class ProductivityType
        {
            /// <summary>
            /// The id is kept but has no accessor; the instance itself identifies the type.
            /// </summary>
            private readonly int id;

            public ProductivityType(int id) { this.id = id; }
        }

        // a restriction of a building: 1 building level, 3 count, 5 science level
        public class RestrictionType
        {
            private readonly int id;

            public RestrictionType(int id) { this.id = id; }

            public int Id() { return id; }
        }

        /// <summary>
        /// These ids match keys of the items table below.
        /// </summary>
        public const int ITEM_WOOD_ID = 2002;
        public const int ITEM_STONE_ID = 2003;
        public const int ITEM_IRON_ID = 2004;
        public const int ITEM_FOOD_ID = 2005;
        // the silver cost of troops (TroopInfo: items[ITEM_GOLD_ID] = CostSilver)
        public const int ITEM_GOLD_ID = 2008;

        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated id would throw during
        /// type initialization. Ids 2006 and 2016 share one icon, and there is no 2007.
        /// </summary>
        public static readonly Table<Items> items = new Table<Items>
        {
            { 2001, new Items(2001, ImageConstants.CRYSTAL) },
            { 2002, new Items(2002, ImageConstants.ICON_RES_WOOD) },
            { 2003, new Items(2003, ImageConstants.ICON_RES_STONE) },
            { 2004, new Items(2004, ImageConstants.ICON_RES_IRON) },
            { 2005, new Items(2005, ImageConstants.ICON_RES_FOOD) },
            { 2006, new Items(2006, ImageConstants.ICON_RES_BLOOD) },
            { 2008, new Items(2008, ImageConstants.ICON_RES_SILVER) },
            { 2016, new Items(2016, ImageConstants.ICON_RES_BLOOD) }
        };

        /// <summary>
        /// Each listed id gets its own ProductivityType instance; an id outside this list, such as
        /// 8, is not in the table.
        /// </summary>
        public static readonly Table<ProductivityType> productivityType = productivityTypes(5, 6, 7, 21, 22, 23, 24, 25, 30, 31, 32, 33, 34, 36);

        /// <summary>
        /// Ids 1 to 5 each map to a RestrictionType holding that id.
        /// </summary>
        public static readonly Table<RestrictionType> restrictionType = new Table<RestrictionType>
        {
            { 1, new RestrictionType(1) },
            { 2, new RestrictionType(2) },
            { 3, new RestrictionType(3) },
            { 4, new RestrictionType(4) },
            { 5, new RestrictionType(5) }
        };

        /// <summary>
        /// Add throws on a repeated id, so each id may appear only once in the argument list.
        /// </summary>
        private static Table<ProductivityType> productivityTypes(params int[] ids)
        {
            Table<ProductivityType> table = new Table<ProductivityType>();
            foreach (int id in ids)
                table.Add(id, new ProductivityType(id));
            return table;
        }

        // map objects (files bin/<name>) loaded at the start
        public enum binName
        {
            /// <summary>
            /// The identifiers double as strings through ToString, so renaming one changes the file
            /// name it stands for.
            /// </summary>
            wall_01, wall_02, wall_03, wall_04, wall_05, wall_06, wall_07,
            wall_destroyed_01, wall_destroyed_02, wall_destroyed_03, wall_destroyed_04, wall_destroyed_05, wall_destroyed_06, wall_destroyed_07,
            room_1
        }

        // image name (of the server's data) -> map object (bin file) name
        public static readonly Dictionary<string, string> binAccociateDict = binNames();

        private static Dictionary<string, string> binNames()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Each enum name maps to itself; for example, wall_01 maps to the string wall_01.
            foreach (binName name in System.Enum.GetValues(typeof(binName)))
                dict.Add(name.ToString(), name.ToString());
            return dict;
        }

        // tile sizes in pixels (city: the city viewport of ScreenHelper spans tiles 0..130 x 0..135)
        public static readonly Point CITY_TILE_SIZE = new Point(32, 16);
        /// <summary>
        /// Both tile sizes are twice as wide as high: 32 by 16 in the city and 128 by 64 on the
        /// world map.
        /// </summary>
        public static readonly Point WORLD_MAP_TILE_SIZE = new Point(128, 64);
        // margin around the world map viewport within which tiles are still drawn
        public static readonly Point WORLD_MAP_SHADOW = new Point(128, 64);
        /// <summary>
        /// These are tile positions in x and y; z is 0.
        /// </summary>
        public static readonly Vector3 WALL_TILE_POSITION = new Vector3(101, 53);
        public static readonly Vector3 CASTLE_BUILDING_TILE_POSITION = new Vector3(46, 43);
        // "no position"
        public static readonly Vector3 nullVector = new Vector3(-1, -1, -1);

        public const int CLAN_HALL_COORDS = 0;
        /// <summary>
        /// Seconds in an hour.
        /// </summary>
        public const int HOUR = 3600;
        // PostHelper.getMessageChain: the chain before the given mail
        public const string CHAIN_LAST = "<";
        // GameState.currentChatCategory when no clan chat is chosen (PostHelper.leaveClan)
        public const int EVENT = -2;
        public const int CLAN_POST_DEFAULT = 0;
        public const int ACHIEVEMENT_TAKEN = 1;
        /// <summary>
        /// Kinds of purchase promo, numbered 1 to 3.
        /// </summary>
        public const int MULTY_PURCHASE_PROMO = 1;
        public const int SINGLE_PURCHASE_PROMO = 2;
        public const int HOLIDAY_PURCHASE_PROMO = 3;
        // city map locations (1..11) where no garbage is placed
        public const int NODE_TYPE_ZOMBIE_CAMP = 9;
        public const int NODE_TYPE_ALTAR_CROSS_EVIL = 10;
        public const int NODE_TYPE_WALL_OF_CHAOS = 11;
        // getter ids decided by PostWorker (see its note)
        public const int REQUEST_WELLCOM_FRAME = 2010;
        public const int REQUEST_FINISHED_TUTORIAL = 3002;

        // windows and their children
        public const string GIVE_RES_TO_CLAN = "GiveResToClan";
        public const string HOSPITAL = "Hospital";
        public const string LIST_OF_CLAN = "ListOfClan";
        public const string LIST_OF_CLAN_CARD = "ListOfClanCard";
        public const string CATEGORY_CLAN = "CategoryClan";
        public const string CLAN_JOIN = "ClanJoin";
        public const string HEADER_1 = "Header1";
        public const string HEADER_2 = "Header2";
        public const string TITLE = "Title";
        public const string TAB_1_TEXT = "Tab1Text";
        public const string FOOTER = "Footer";
        public const string FOOTER_PROGRESS = "FooterProgress";
        public const string FOREGROUND = "Foreground";
        public const string SCROLL_VALUE = "ScrollValue";
        public const string CHOSEN_COUNT = "ChosenCount";
        public const string FULL_COUNT = "FullCount";
        public const string UNIT_NAME = "UnitName";
        public const string SLIDER_ICON = "SliderIcon";
        public const string RECIPIENT = "Recipient";
        public const string BUTTON = "Button";
        public const string COST = "Cost";
        public const string TIME = "Time";
        public const string PROGRESS = "Progress";
        public const string ACCELERATE = "Accelerate";
        public const string EXPLICATION = "Explication";
        public const string RESOURCE_BLOCK_3 = "ResourceBlock3";
        /// <summary>
        /// Names and values differ here: FOR_RES_COUNT holds ForResCost and FOR_CRYSTAL_COUNT holds
        /// ForGoldCost. Matching goes by the string value.
        /// </summary>
        public const string FOR_RES_COUNT = "ForResCost";
        public const string FOR_CRYSTAL_COUNT = "ForGoldCost";
        public const string FOR_RES_BUTTON_SMALL = "ForResButtonSmall";
        public const string FOR_GOLD_BUTTON_SMALL = "ForGoldButtonSmall";
        public const string NEXT = "Next";
        public const string PREV = "Prev";
        public const string TO_FIRST = "ToFirst";
        public const string TO_LAST = "ToLast";
        public const string PAGE_NUM = "PageNum";
        public const string POPUP = "Popup";
        public const string WRITE = "Write";
        /// <summary>
        /// JOIN_LBL likewise holds the full word JoinLabel.
        /// </summary>
        public const string JOIN_LBL = "JoinLabel";
        public const string BLOOD_CARD = "BloodCard";
        public const string CRYSTAL_CARD = "CrystalCard";
        public const string YELLOW_CARD = "YellowCard";
        public const string BLUE_CARD = "BlueCard";
        public const string GREEN_CARD = "GreenCard";
        public const string WHITE_CARD = "WhiteCard";
        public const string BLACK_CARD = "BlackCard";

        // sprites
        public const string BUTTON_SMALL_INACTIVE = "button_small_inactive";
        /// <summary>
        /// Unlike the child names above, these values name sprites.
        /// </summary>
        public const string BUTTON_BLUE_SMALL = "button_blue_small";
        public const string ACTIONS_PANEL_22 = "actions_panel_22";
    }
}
