/*
 * Plain integer constants with no behaviour. The three groups are numbered independently, so 1 can
 * mean an object sector, a city tile object or an active city state, depending on which field it
 * is compared with.
 */
namespace feudals2
{
    // World map protocol: sector types (MapProtocol.Data holds 0..5), map object types and city states of WorldMapCityObject
    public class FOG
    {
        public const int SECTOR_TYPE_TILE = 0;
        public const int SECTOR_TYPE_OBJECT = 1;
        public const int SECTOR_TYPE_POSITION = 2;
        public const int SECTOR_TYPE_CITY_NAME = 3;
        public const int SECTOR_TYPE_USER_NAME = 4;
        public const int SECTOR_TYPE_CLAN_NAME = 5;

        public const int TILE_OBJECT_TYPE_CITY = 1;
        public const int TILE_OBJECT_TYPE_WILD = 2;
        public const int TILE_OBJECT_TYPE_CLANHALL = 3;

        /// <summary>
        /// City states run from 1 to 7 with no gaps.
        /// </summary>
        public const int CITY_STATE_ACTIVE_CITY = 1;
        public const int CITY_STATE_OCCUPIED_CITY = 2;
        public const int CITY_STATE_MERCENARY_CITY = 3;
        public const int CITY_STATE_IMMORTAL_CITY = 4;
        public const int CITY_STATE_PEASANT_CITY = 5;
        public const int CITY_STATE_HERO_CITY = 6;
        public const int CITY_STATE_NPC_CITY = 7;
    }
}
