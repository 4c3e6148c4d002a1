/*
 * Gathers the game's static helpers, which read and change the global GameState: switching views
 * and modes, formatting times, counts and names, packing cell addresses, and looking up buildings,
 * researches, troops, quests and premium items of the current city and the server lists. The
 * constructor helpers keep each Tile's settledObject list and its Blocked and CanBuild flags in
 * step. Lifting an object frees its tiles, the fit check and put-down go by the object's current
 * position, and every move or cancel ends in endMoving, which clears flagObjectMoving. The
 * inertial map scroll is armed by the UpInertialMapScrolling setter, started by
 * startInertialMapScrolling and advanced each frame by inertialMapScroll until a stop resets all
 * its flags. The promo queue shows its head when it goes from empty to one item and the next one
 * after removal, and purchase receipts are written to device storage after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace feudals2
{
    // The game's common helpers: state and mode changes, time formatting, lookups in GameState, the constructor
    // (placing and moving buildings), the promo queue, map scrolling, small UI helpers
    public class CommonHelper
    {
        // version of this client, compared with the server's apk_version
        private const int APK_VERSION = 1;
        private const int RALLY_POINT_TYPE = 8;
        private const int UNIVERSITY_TYPE = 12;
        private const int CASTLE_TYPE = 19;
        private const int WAR_ACADEMY_TYPE = 27;
        /// <summary>
        /// Resource buildings are checked against this array both when classifying a BuildingInfo
        /// and when they share the single limit GameState.maxResourceBuildingCount.
        /// </summary>
        private static readonly int[] RESOURCE_BUILDING_TYPES = { 1, 2, 3, 4, 31 };
        // a carriage needs 10 minutes a tile at server speed 1
        private const int CARRIAGE_SECONDS_PER_TILE = 600;

        #region state and mode

        // 3 = the city, 4 = the world map; each has its tile geometry
        public static void changeGameState(int state)
        {
            // The scroll and the viewport move are cancelled before the tile geometry is swapped,
            // so neither carries on in the other view's sizes.
            stopInertialMapScrolling(InertialMapScrollStopReason.USER_ACTION);
            GameState.viewportMovingState = 0;
            IsometricHelper.tileSizes = state == GameStates.WORLD_MAP ? CommonConstants.WORLD_MAP_TILE_SIZE : CommonConstants.CITY_TILE_SIZE;
            // halfTileSizes is derived here from the new tileSizes, so both must be set together
            // before any tile-to-pixel conversion runs.
            IsometricHelper.halfTileSizes = new Vector3(IsometricHelper.tileSizes.x / 2f, IsometricHelper.tileSizes.y / 2f);
            GameState.currentState = state;
        }

        // 0 = normal, 1 = constructor (the city's grid is shown)
        public static void changeGameMode(int mode)
        {
            GameState.gameMode = mode;
            // The grid is shown only for the constructor mode and hidden on every other mode
            // change.
            VisibleMap.showGrid(mode == GameMode.FORTRESS_BUILDING);
        }

        #endregion

        #region time

        public static long CurrentTimeMillis()
        {
            // This is the device's UTC clock, not ServerTimer's server time, which the scroll and
            // viewport code use.
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        // seconds since 1970 -> local time
        public static DateTime ConvertFromUnixTimestamp(long timestamp)
        {
            // The argument is in seconds, not milliseconds, and the result is shifted to the
            // device's time zone.
            return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
        }

        public static string ConvertToTimeString(DateTime time)
        {
            return time.ToString("HH:mm");
        }

        public static string ConvertToDateString(DateTime time)
        {
            return time.ToString("dd.MM.yyyy");
        }

        public static string ConvertToDateTimeString(DateTime time)
        {
            return ConvertToDateString(time) + " " + ConvertToTimeString(time);
        }

        // a duration in milliseconds as hh:mm:ss
        public static string getTimeAsString(long millis)
        {
            // A negative duration is clamped to zero, and hours are not wrapped at 24: 3,725,000
            // ms gives "01:02:05" and 90,000 s gives "25:00:00".
            long seconds = Math.Max(0, millis / 1000);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        // a duration in seconds as the timers show it: "2d 05:30" from a day on, hh:mm:ss below
        public static string getOutputDuration(long seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
            // Worked example: 190,000 s is 2 days and 17,200 s, so the result is "2", the days
            // abbreviation, then " 04:46", and the seconds are dropped.
            if (span.Days > 0)
                return string.Format("{0}{1} {2:D2}:{3:D2}", span.Days, TextConstants.DAYS_REDUCTION(), span.Hours, span.Minutes);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
        }

        // "1 день", "3 дня", "5 дней"
        public static string getDaysAsStringFormat(int days)
        {
            // Only the last two digits decide the form: 21 takes DAY, 23 takes DAYS, and 12 or 112
            // take DAYS2, because 11 to 14 are excluded from the first two rules.
            int n = Math.Abs(days) % 100;
            string word;
            if (n % 10 == 1 && n != 11)
                word = TextConstants.DAY();
            else if (n % 10 >= 2 && n % 10 <= 4 && (n < 12 || n > 14))
                word = TextConstants.DAYS();
            else
                word = TextConstants.DAYS2();
            return days + " " + word;
        }

        #endregion

        #region text

        public static Color convertColor(float r, float g, float b)
        {
            // Inputs are 0 to 255 channel values scaled to Unity's 0 to 1 range, so (255, 128, 0)
            // becomes (1, about 0.502, 0) with alpha 1.
            return new Color(r / 255f, g / 255f, b / 255f);
        }

        public static string cutString(string text, int length)
        {
            // Null and strings that already fit are returned unchanged; a cut string ends up
            // length + 3 characters long.
            if (text == null || text.Length <= length)
                return text;
            return text.Substring(0, length) + "...";
        }

        public static string getShortString(string text, int length)
        {
            // Same cut as cutString but with a single dot, so a cut result is length + 1
            // characters long.
            if (text == null || text.Length <= length)
                return text;
            return text.Substring(0, length) + ".";
        }

        public static string getRomeNumerals(int number)
        {
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            StringBuilder sb = new StringBuilder();
            // Greedy conversion from the largest value down: 1994 takes M, CM, XC, IV to give
            // "MCMXCIV", and zero or a negative number gives an empty string.
            for (int i = 0; i < values.Length; i++)
                while (number >= values[i])
                {
                    sb.Append(numerals[i]);
                    number -= values[i];
                }
            return sb.ToString();
        }

        // a count as an estimate: exact below 10, else its two leading digits
        public static string getRoughlyCount(int count)
        {
            if (count < 10)
                return count.ToString();
            int scale = 1;
            // scale grows until count / scale drops below 100: for 1234 it stops at 100, so the
            // result is "~1200"; for 57 it stays 1 and gives "~57".
            while (count / scale >= 100)
                scale *= 10;
            return "~" + (count / scale * scale);
        }

        /// <summary>
        /// Indexed by a lowercase letter's offset from 'а' for the 32 letters 'а' to 'я'; the two
        /// empty entries make those letters vanish from the output.
        /// </summary>
        private static readonly string[] translit = {
            "a", "b", "v", "g", "d", "e", "zh", "z", "i", "y", "k", "l", "m", "n", "o", "p",
            "r", "s", "t", "u", "f", "kh", "ts", "ch", "sh", "shch", "", "y", "", "e", "yu", "ya" };

        // Cyrillic letters of user and city names written in Latin ones
        public static string translitString(string text)
        {
            if (text == null)
                return null;
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                // Lowercasing first lets one table serve both cases; ё lies outside the 'а' to 'я'
                // range and is handled on its own.
                char lower = char.ToLowerInvariant(c);
                string latin = null;
                if (lower >= 'а' && lower <= 'я')
                    latin = translit[lower - 'а'];
                else if (lower == 'ё')
                    latin = "yo";
                // Characters without a mapping are copied as they are; for an uppercase letter
                // only the first Latin letter is capitalised, so "Ш" becomes "Sh".
                if (latin == null)
                    sb.Append(c);
                else if (c != lower && latin.Length > 0)
                    sb.Append(char.ToUpperInvariant(latin[0])).Append(latin.Substring(1));
                else
                    sb.Append(latin);
            }
            return sb.ToString();
        }

        #endregion

        #region coordinates

        // a cell address y * 10000 + x (as the cities' cell_coordinates, City.cs, and WorldMap.getTileByAddress)
        public static Vector3 coordsToPoint(long coords)
        {
            // Worked example: 1230045 becomes x = 45, y = 123; this packing assumes x stays below
            // 10000.
            return new Vector3(coords % 10000, coords / 10000);
        }

        public static long pointToCoords(Vector3 point)
        {
            // The components are truncated, not rounded, so a point at (45.9, 123.2) packs as
            // 1230045.
            return (long)point.y * 10000 + (long)point.x;
        }

        public static bool inRect(Vector3 size, Vector3 point)
        {
            // Both bounds are inclusive, so a point equal to size counts as inside.
            return point.x >= 0 && point.y >= 0 && point.x <= size.x && point.y <= size.y;
        }

        // the tiles under a placed object
        public static List<Tile> getObjectTiles(ObjectPosition obj)
        {
            return getObjectTilesInRadius(obj, 0);
        }

        // the tiles under a placed object and around it at the given distance
        public static List<Tile> getObjectTilesInRadius(ObjectPosition obj, int radius)
        {
            List<Tile> tiles = new List<Tile>();
            if (obj == null || obj.baseObject == null)
                return tiles;
            // The position is rounded to the nearest cell, so a fractional drag position maps to
            // the cell the object visually covers.
            int x0 = (int)Math.Round(obj.position.x), y0 = (int)Math.Round(obj.position.y);
            // The scan covers tileSize plus radius on every side: a 2x2 object with radius 1
            // yields up to 16 tiles, and cells without a tile are skipped, so fewer can be
            // returned.
            for (int i = -radius; i < obj.baseObject.tileSize.x + radius; i++)
                for (int j = -radius; j < obj.baseObject.tileSize.y + radius; j++)
                {
                    Tile tile = VisibleMap.getTile(x0 + i, y0 + j);
                    if (tile != null)
                        tiles.Add(tile);
                }
            return tiles;
        }

        // a free place of the city map for an object of tileSize on tiles of the given location; nullVector if none
        public static Vector3 getRandomFreeTilesByPixelRect(Point from, Point to, Point tileSize, int location)
        {
            int width = VisibleMap.mapTileSize.x, height = VisibleMap.mapTileSize.y;
            // The search starts at a random cell and walks every cell once, wrapping, so repeated
            // calls spread objects out while still finding a place if one exists.
            int start = UnityEngine.Random.Range(0, width * height);
            for (int n = 0; n < width * height; n++)
            {
                // Worked example on a 10x8 map with start 75: n = 0 gives (5, 7), and n = 5 gives
                // index 80, which wraps to (0, 0).
                int x = (start + n) % width, y = (start + n) / width % height;
                bool free = true;
                for (int i = 0; i < tileSize.x && free; i++)
                    for (int j = 0; j < tileSize.y && free; j++)
                    {
                        Tile tile = VisibleMap.getTile(x + i, y + j);
                        // A missing tile, a blocked one, an unbuildable one or one of another
                        // location ends the check for this candidate.
                        free = tile != null && !tile.Blocked && tile.CanBuild && tile.locationNum == location;
                    }
                if (free)
                    return new Vector3(x, y);
            }
            return CommonConstants.nullVector;
        }

        #endregion

        #region city lookups

        public static ObjectPosition getCityBuildingByType(int type)
        {
            // Returns the first match in list order, whatever its state, or null when the city has
            // no building of that type.
            foreach (ObjectPosition op in GameState.currentCity.buildings)
                if (op.baseObject.type == type)
                    return op;
            return null;
        }

        // a building of the city that is built (not a new one under construction, not destroyed)
        public static ObjectPosition getBuildingInCityByType(int type)
        {
            foreach (ObjectPosition op in GameState.currentCity.buildings)
                if (op.baseObject.type == type && op.state != 1 && op.state != 3 && !op.bParams.isDestroy)
                    return op;
            return null;
        }

        public static List<ObjectPosition> getCityBuildingsByType(int type)
        {
            List<ObjectPosition> list = new List<ObjectPosition>();
            foreach (ObjectPosition op in GameState.currentCity.buildings)
                if (op.baseObject.type == type)
                    list.Add(op);
            return list;
        }

        public static ObjectPosition getCityBuildingById(int cityBuildingId)
        {
            // The lookup is by the server's city building id, not by type or location.
            return GameState.currentCity.getBuildingByCityBuildingId(cityBuildingId);
        }

        public static int getCountCityBuildingByType(int type)
        {
            return getCityBuildingsByType(type).Count;
        }

        public static bool checkCountCityBuildingByType(int type, int limit)
        {
            // The comparison is strict: with limit 3 the check passes only while the city has at
            // most 2.
            return getCountCityBuildingByType(type) < limit;
        }

        public static bool isResourceBuilding(BuildingInfo building)
        {
            return Array.IndexOf(RESOURCE_BUILDING_TYPES, building.buildingType) >= 0;
        }

        public static int getResourceBuildingCountForCity()
        {
            int count = 0;
            foreach (int type in RESOURCE_BUILDING_TYPES)
                count += getCountCityBuildingByType(type);
            return count;
        }

        // how many buildings of the type a city may have (-1 no limit); resource buildings share one limit
        public static int getBuildingRestrictionCount(int type)
        {
            // Resource types share one limit, which must be compared with
            // getResourceBuildingCountForCity rather than with the count of one type.
            if (Array.IndexOf(RESOURCE_BUILDING_TYPES, type) >= 0)
                return GameState.maxResourceBuildingCount;
            BuildingInfo info = getBuildingInfoByType(type);
            // The limit comes from the lowest level's info; -1 is returned when no info of the
            // type is known.
            return info != null ? info.countRestriction : -1;
        }

        public static BuildingInfo getBuildingInfoByLevelAndType(int level, int type)
        {
            foreach (BuildingInfo info in GameState.ServerBuildingList.Values)
                if (info.level == level && info.buildingType == type)
                    return info;
            return null;
        }

        // the first level of a building type
        public static BuildingInfo getBuildingInfoByType(int type)
        {
            // When no level of the type is found, level 1 is looked up, and the result can be
            // null.
            return getBuildingInfoByLevelAndType(getMinLevelForBuildingType(type), type);
        }

        public static int getMinLevelForBuildingType(int type)
        {
            int min = int.MaxValue;
            foreach (BuildingInfo info in GameState.ServerBuildingList.Values)
                if (info.buildingObject != null && info.buildingObject.type == type && info.level < min)
                    min = info.level;
            // Level 1 is the fallback when no server entry matches.
            return min == int.MaxValue ? 1 : min;
        }

        public static bool checkCityBuildingByLevel(int type, int level)
        {
            foreach (ObjectPosition op in getCityBuildingsByType(type))
                if (op.buildingLevel >= level && op.state != 1 && op.state != 3)
                    return true;
            return false;
        }

        // as checkCityBuildingByLevel, counting the levels being built in the queue
        public static bool checkCityBuildingByNewLevel(int type, int level)
        {
            if (checkCityBuildingByLevel(type, level))
                return true;
            // Queue entries are resolved through ServerBuildingList by their buildingId; entries
            // missing from that list are skipped.
            foreach (City.BuildingQueueElement element in GameState.currentCity.buildingQueue)
            {
                BuildingInfo info;
                if (GameState.ServerBuildingList.TryGetValue(element.buildingId, out info) && info.buildingType == type && info.level >= level)
                    return true;
            }
            return false;
        }

        public static bool checkCityScienceByLevel(int type, int level)
        {
            foreach (Science science in GameState.currentCity.science.Values)
                if (science != null && science.type == type && science.level >= level)
                    return true;
            return false;
        }

        // the restrictions of a building level the city does not meet yet (1 building level, 5 science level)
        public static List<BuildingInfo.BuildingRestriction> checkBuildingRestrictions(BuildingInfo building)
        {
            List<BuildingInfo.BuildingRestriction> unmet = new List<BuildingInfo.BuildingRestriction>();
            if (building == null)
                return unmet;
            // The capital check decides below which pair of building type and level a type 1
            // restriction uses.
            bool capital = GameState.currentCity.id == GameState.currentUser.capitalId;
            foreach (BuildingInfo.BuildingRestriction r in building.buildingRestriction)
            {
                bool met = true;
                // In the capital, a restriction with type2 > 0 checks type2 at level2 instead of
                // type at level; restriction types other than 1 and 5 always count as met.
                if (r.restrictionType.Id() == 1)
                    met = capital && r.type2 > 0 ? checkCityBuildingByLevel(r.type2, r.level2) : checkCityBuildingByLevel(r.type, r.level);
                else if (r.restrictionType.Id() == 5)
                    met = checkCityScienceByLevel(r.type, r.level);
                if (!met)
                    unmet.Add(r);
            }
            return unmet;
        }

        public static int getBuildingLocationId(ObjectPosition building)
        {
            // The wall is always keyed by the fixed WALL_TILE_POSITION, so its queue entry is
            // found whatever its position on the map.
            if (building.baseObject.type == Actions.OBJECT_TYPE_WALL)
                return City.createLocationIdByCoords(CommonConstants.WALL_TILE_POSITION);
            return City.createLocationIdByCoords(building.position);
        }

        public static bool buildingInQueue(ObjectPosition building)
        {
            // A building is in the queue when an entry exists for its location id, so this depends
            // on getBuildingLocationId.
            return GameState.currentCity.getBuildingFromBuildingQueueByLocationId(getBuildingLocationId(building)) != null;
        }

        public static bool religiousInQueue()
        {
            // Only queued builds whose server info is marked religious count; queue entries
            // missing from ServerBuildingList are skipped.
            foreach (City.BuildingQueueElement element in GameState.currentCity.buildingQueue)
            {
                BuildingInfo info;
                if (GameState.ServerBuildingList.TryGetValue(element.buildingId, out info) && info.isReligious)
                    return true;
            }
            return false;
        }

        public static int CompareObjectPositionByLevel(ObjectPosition a, ObjectPosition b)
        {
            return a.buildingLevel.CompareTo(b.buildingLevel);
        }

        // objects of the city map the player cannot pick up (scenery, not buildings)
        public static bool untuchebleObject(int type)
        {
            // Zero and negative types are the objects that cannot be picked up.
            return type <= 0;
        }

        // the city's one-of-a-kind buildings
        public static void updateUniqueBuildingForCity()
        {
            City city = GameState.currentCity;
            // Each field gets the first building of its type in any state, or null; call this
            // again after the building list changes, as buildCancel does.
            city.mainBuilding = getCityBuildingByType(CASTLE_TYPE);
            city.university = getCityBuildingByType(UNIVERSITY_TYPE);
            city.warAcademy = getCityBuildingByType(WAR_ACADEMY_TYPE);
        }

        public static string getCityAvatar(City city)
        {
            // The level is clamped to 1 to 5 and the first number is 1 for a capital, 2 otherwise,
            // so a level 7 capital gives "ava_city_1_5.png".
            int level = Math.Max(1, Math.Min(5, city.cityLevel));
            return string.Format("ava_city_{0}_{1}.png", city.isCapital ? 1 : 2, level);
        }

        public static string getCityRoundAvatar(City city)
        {
            return getCityAvatar(city);
        }

        #endregion

        #region troops and researches

        // the research of the city for the last upgrade of a troop's attack (1) or defence (2); null if none
        public static Research getUnitUpgradeResearch(int troopId, int upgradeType)
        {
            Research best = null;
            int bestLevel = 0;
            // Upgrades with level 0 or below are never chosen, since bestLevel starts at 0, and of
            // equal levels the first in the list wins.
            foreach (Research research in GameState.currentCity.research)
            {
                UnitUpgrade upgrade = research.getUpgrade();
                if (upgrade != null && upgrade.troopId == troopId && upgrade.upgradeType == upgradeType && upgrade.upgradeLevel > bestLevel)
                {
                    best = research;
                    bestLevel = upgrade.upgradeLevel;
                }
            }
            return best;
        }

        // the research of a given upgrade level
        public static Research getUnitUpgradeResearch(int troopId, int upgradeType, int level)
        {
            // Unlike the two-argument overload, this one searches the global research list, not
            // the current city's.
            foreach (Research research in GameState.researchListById.Values)
            {
                UnitUpgrade upgrade = research.getUpgrade();
                if (upgrade != null && upgrade.troopId == troopId && upgrade.upgradeType == upgradeType && upgrade.upgradeLevel == level)
                    return research;
            }
            return null;
        }

        public static UnitUpgradeCost troopUpgradeCost(int troopId, int level)
        {
            foreach (UnitUpgradeCost cost in GameState.troopUpgradesCost)
                if (cost.troopId == troopId && cost.level == level)
                    return cost;
            return null;
        }

        public static int getUnitLevel(int troopId)
        {
            int level = 1;
            // Type 1 is attack and type 2 is defence: with attack level 3 and defence level 2 the
            // unit level is 6.
            for (int type = 1; type <= 2; type++)
            {
                Research research = getUnitUpgradeResearch(troopId, type);
                if (research != null)
                    level += research.getUpgrade().upgradeLevel;
            }
            return level;
        }

        // the city's building that trains the troop (its building restriction: level * 100 + type)
        public static ObjectPosition troopBuilding(TroopInfo troop)
        {
            // Only the first restriction of kind 1 with a value is used: 512 gives building type
            // 12; troops with none fall back to the rally point.
            foreach (Pair<int?, int?> restriction in troop.restriction)
                if (restriction.First == 1 && restriction.Second.HasValue)
                    return getCityBuildingByType(restriction.Second.Value % 100);
            return getCityBuildingByType(RALLY_POINT_TYPE);
        }

        // how many of the troop the city's resources and upkeep allow
        public static int getMaxTroopsForBuilding(TroopInfo troop)
        {
            int max = int.MaxValue;
            // Each priced resource caps the count: 1000 stored wood at 30 each allows 33.
            foreach (KeyValuePair<CommonConstants.Items, int> cost in troop.Cost)
                if (cost.Value > 0)
                    max = Math.Min(max, GameState.currentCity.getStoredResource(cost.Key) / cost.Value);
            // Free upkeep caps it too: 20 free at 2 each allows 10, so with the wood above the
            // result is 10.
            if (troop.upkeep > 0)
                max = Math.Min(max, (int)((GameState.currentCity.maxUpkeep - GameState.currentCity.upkeep) / troop.upkeep));
            // A troop with no cost and no upkeep leaves max at int.MaxValue and yields 0; a
            // negative cap from exceeded upkeep is clamped to 0.
            return max == int.MaxValue ? 0 : Math.Max(0, max);
        }

        // traps the wall still holds: its capacity (specific) minus the traps in the city and in training
        public static int getAvalibleTraps()
        {
            ObjectPosition wall = getCityBuildingByType(Actions.OBJECT_TYPE_WALL);
            // Without a wall or the info for its current level there is no capacity, so no traps
            // can be added.
            if (wall == null || wall.baseObject.buildingInfo == null || !wall.baseObject.buildingInfo.ContainsKey(wall.buildingLevel))
                return 0;
            int traps = 0;
            foreach (Troop troop in GameState.currentCity.troops.Values)
                if (troop != null && troop.troopInfo != null && troop.troopInfo.isTrap)
                    traps += troop.count;
            // Traps still in training already use up capacity, so every production queue is added
            // to the count.
            foreach (List<UnitProduction> queue in GameState.currentCity.unitProductionQueue.Values)
                foreach (UnitProduction up in queue)
                    if (GameState.troopShop.ContainsKey(up.troopId) && GameState.troopShop[up.troopId].isTrap)
                        traps += up.troopCount;
            // The result is not clamped, so it is negative when more traps exist than the wall's
            // capacity.
            return (int)wall.getBuildingInfo().specific - traps;
        }

        #endregion

        #region army and map

        public static int ArmyMovementDistance
        {
            get { return GameState.armyDistance; }
        }

        // an army reaches the tiles within ArmyMovementDistance of the current city
        public static bool canArmyAttack(Vector3 tile)
        {
            Vector3 city = GameState.currentCity.cellCoordinates;
            // The reach is a square: from a city at (10, 10), the tile (13, 8) is at distance
            // max(3, 2) = 3.
            return Math.Max(Math.Abs(tile.x - city.x), Math.Abs(tile.y - city.y)) <= ArmyMovementDistance;
        }

        // seconds a carriage walks between two cells
        public static long getWalkTimeBetweenCoords(Vector3 from, Vector3 to)
        {
            double distance = Math.Sqrt((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y));
            // Straight-line distance over speed, rounded up: cells 3 and 4 apart are 5 tiles, so
            // 3000 s at speed 1 and 1500 s at speed 2; a speed below 1 counts as 1.
            return (long)Math.Ceiling(distance * CARRIAGE_SECONDS_PER_TILE / Math.Max(1, GameState.serverSpeed));
        }

        // milliseconds of a smooth viewport move
        public static long viewportMoveTime = 500;

        public static void moveViewportToTile(int x, int y)
        {
            Vector3 from = ScreenHelper.ViewportCenter;
            Vector3 to = IsometricHelper.tileToPixelF(new Point(x, y));
            // The start is the current viewport centre and the end is the target tile's pixel
            // position, kept as a rectangle's corners.
            GameState.startAndFinishVieportMovingPoint.left = from.x;
            GameState.startAndFinishVieportMovingPoint.top = from.y;
            GameState.startAndFinishVieportMovingPoint.right = to.x;
            GameState.startAndFinishVieportMovingPoint.bottom = to.y;
            // A non-zero viewportMovingState is the server time the move began; changeGameState
            // sets it back to 0 to cancel a move.
            GameState.viewportMovingState = ServerTimer.getCurrentServerTime();
        }

        public enum InertialMapScrollStopReason
        {
            NONE,
            TIMEOUT,
            USER_ACTION
        }

        /// <summary>
        /// Holds the reason and server time of the last stop that ended a running scroll; stops
        /// when nothing was scrolling leave them unchanged.
        /// </summary>
        public static InertialMapScrollStopReason InertialMapScrollStopReasonCode = InertialMapScrollStopReason.NONE;
        public static long InertialMapScrollStopTime = 0;
        private const long INERTIAL_SCROLL_TIME = 1500;

        // the last move of the map while the finger drags it: the speed it keeps after the finger is lifted
        public static Vector3 UpInertialMapScrolling
        {
            set
            {
                GameState.mapScrollInertion = value;
                // The setter only arms the scroll with the last drag delta; the motion begins when
                // startInertialMapScrolling runs.
                GameState.mapScrollFlag = true;
            }
        }

        public static void startInertialMapScrolling()
        {
            // Without an armed drag there is nothing to continue, so a tap without a drag does not
            // scroll the map.
            if (!GameState.mapScrollFlag)
                return;
            GameState.mapScrollFlag = false;
            GameState.mapInertialScrollFlag = true;
            GameState.lastMapScrollStartTime = ServerTimer.getCurrentServerTime();
        }

        // a frame of the inertial scroll: the map moves on, slowing down
        public static void inertialMapScroll()
        {
            if (!GameState.mapInertialScrollFlag)
                return;
            // The scroll ends after INERTIAL_SCROLL_TIME ms of server time or once both speed
            // components drop below 1 pixel a frame.
            if (ServerTimer.getCurrentServerTime() - GameState.lastMapScrollStartTime > INERTIAL_SCROLL_TIME
                || (Math.Abs(GameState.mapScrollInertion.x) < 1 && Math.Abs(GameState.mapScrollInertion.y) < 1))
            {
                stopInertialMapScrolling(InertialMapScrollStopReason.TIMEOUT);
                return;
            }
            ScreenHelper.applyOffsetToCurrentCenter(GameState.mapScrollInertion);
            // The speed loses 10% each frame: starting at 20 it falls below 1 after 29 frames,
            // unless the time limit ends it first.
            GameState.mapScrollInertion = GameState.mapScrollInertion * 0.9f;
        }

        public static bool stopInertialMapScrolling()
        {
            return stopInertialMapScrolling(InertialMapScrollStopReason.TIMEOUT);
        }

        // true if the map was scrolling
        public static bool stopInertialMapScrolling(InertialMapScrollStopReason reason)
        {
            // Every flag and the speed are reset even when nothing was scrolling, so a pending
            // armed drag is discarded as well.
            bool wasScrolling = GameState.mapInertialScrollFlag;
            GameState.mapInertialScrollFlag = false;
            GameState.mapScrollFlag = false;
            GameState.mapScrollInertion = new Vector3();
            if (wasScrolling)
            {
                InertialMapScrollStopReasonCode = reason;
                InertialMapScrollStopTime = ServerTimer.getCurrentServerTime();
            }
            return wasScrolling;
        }

        #endregion

        #region constructor

        // picks an object of the city map up: its tiles are free while it moves
        public static void landingMapObjectUp(ObjectPosition obj)
        {
            // The tiles come from the object's current position, so call this before the position
            // changes.
            foreach (Tile tile in getObjectTiles(obj))
            {
                tile.settledObject.Remove(obj);
                // A tile shared with another object stays blocked until the last object on it is
                // lifted.
                if (tile.settledObject.Count == 0)
                {
                    tile.Blocked = false;
                    tile.CanBuild = true;
                }
            }
        }

        // the object fits where it is: all its tiles on the map, free, of its building's location
        public static bool landingMapObjectCanLandingDown(ObjectPosition obj)
        {
            if (obj == null)
                return false;
            List<Tile> tiles = getObjectTiles(obj);
            // Fewer tiles than the footprint's area means part of the object lies outside the map.
            if (tiles.Count < obj.baseObject.tileSize.x * obj.baseObject.tileSize.y)
                return false;
            BuildingInfo info = obj.baseObject.buildingInfo != null && obj.baseObject.buildingInfo.ContainsKey(obj.buildingLevel) ? obj.getBuildingInfo() : null;
            foreach (Tile tile in tiles)
            {
                // A tile occupied only by this object still fits, so the check also passes for an
                // object that has not been lifted yet.
                if (!tile.CanBuild && !(tile.settledObject.Count == 1 && tile.settledObject.Contains(obj)))
                    return false;
                // The location check applies only when the object has info for its current level;
                // without it any location is accepted.
                if (info != null && tile.locationNum != info.locationType)
                    return false;
            }
            return true;
        }

        // puts an object down on its tiles
        public static bool landingMapObjectDown(ObjectPosition obj)
        {
            // Nothing is marked when the object does not fit, and false is returned.
            if (!landingMapObjectCanLandingDown(obj))
                return false;
            foreach (Tile tile in getObjectTiles(obj))
            {
                tile.Blocked = true;
                tile.CanBuild = false;
                // The check keeps the object from being listed twice on a tile when it is put down
                // where it already lay.
                if (!tile.settledObject.Contains(obj))
                    tile.settledObject.Add(obj);
            }
            return true;
        }

        // ends the move of a built building: at its new place (told to the server), or back at startPosition (pixels)
        public static void moveBuilding(ObjectPosition building, Vector3 startPosition, bool back)
        {
            if (back)
            {
                // The argument is in pixels, as stored in flagObjectMovingStartPosition when the
                // move began.
                VisibleMap.instance().objects.changeObjectPixelsPosition(building, startPosition.x, startPosition.y);
                landingMapObjectDown(building);
            }
            else
            {
                // The server gets the location id made from the new position; the tiles are marked
                // locally without waiting for a reply.
                PostHelper.moveBuild(GameState.currentCity.id, building.id, City.createLocationIdByCoords(building.position));
                landingMapObjectDown(building);
            }
            // State 0 ends the moving state before endMoving tidies up the constructor.
            building.state = 0;
            endMoving(building);
        }

        // stops what the constructor does with the object: a moved building goes back, a new one is taken away
        public static void buildCancel(ObjectPosition building)
        {
            if (building == null)
                return;
            // State 7 is the move of a building already built, which goes back to its start
            // position instead of being removed.
            if (building.state == 7)
            {
                moveBuilding(building, GameState.flagObjectMovingStartPosition, true);
                return;
            }
            // A new building is removed from the map, from GameState and from the city's list, so
            // every view of it disappears.
            VisibleMap.instance().objects.remove(building);
            GameState.removeObject(building);
            GameState.currentCity.buildings.Remove(building);
            // The unique buildings are recomputed because the removed building can be one of them.
            updateUniqueBuildingForCity();
            endMoving(building);
        }

        // the moving building is destroyed (the destroy window's gold option)
        public static void destroyBuilding(bool startAnimation)
        {
            ObjectPosition building = GameState.flagObjectMoving;
            if (building == null)
                return;
            // After the destroy request the building is put back at its start position, since it
            // is still the moving object.
            PostHelper.destroyBuilding(GameState.currentCity.id, building.id);
            moveBuilding(building, GameState.flagObjectMovingStartPosition, true);
        }

        internal static void endMoving(ObjectPosition building)
        {
            building.stopMoving();
            // The object's z is set back to 1 once the move ends.
            VisibleMap.instance().objects.changeZtoObjectAsync(building, 1);
            // The constructor control is looked up by name and disconnected only when it exists.
            ConstructorControl constructor = (ConstructorControl)ControlCollection.getInstance().getNamedControl("Constructor");
            if (constructor != null)
                constructor.disconnect();
            GameState.buildingTiles.Clear();
            // flagObjectMoving is cleared only when it points at this building, so ending another
            // object's move leaves the current one alone.
            if (GameState.flagObjectMoving == building)
                GameState.flagObjectMoving = null;
            // The reset start position marks that no move is in progress.
            GameState.flagObjectMovingStartPosition = CommonConstants.nullVector;
        }

        // a hint arrow over a building (a short tap): a long tap picks it up
        public static void showArrowConstructor(ObjectPosition building)
        {
            // Only one constructor hint is shown at a time; further calls do nothing until
            // hideArrowConstructor runs.
            if (GameState.showArrowConstructor)
                return;
            GameState.showArrowConstructor = true;
            IndicatorCollection.addArrowIndicator(building, 2);
        }

        public static void hideArrowConstructor()
        {
            if (!GameState.showArrowConstructor)
                return;
            GameState.showArrowConstructor = false;
            // The values are copied into a list first, so the loop does not enumerate objectArrows
            // while deleteArrowIndicator may change it.
            foreach (IndicatorCollection.ArrowIndicator arrow in new List<IndicatorCollection.ArrowIndicator>(GameState.objectArrows.Values))
                IndicatorCollection.deleteArrowIndicator(arrow);
        }

        // the websocket's building queue of a city, applied on the main thread
        public static void updateCityBuildingQueueFromJSONmainThread(JSONObject jso)
        {
            // The JSON is handed to a coroutine on the main thread because the update touches city
            // and UI state.
            API.mainThread.StartCoroutine(updateCityBuildingQueue(jso));
        }

        private static IEnumerator updateCityBuildingQueue(JSONObject jso)
        {
            // Yielding once defers the update to the next frame on the main thread.
            yield return null;
            // Without city_id the data is taken for the current city; data for a city other than
            // the current one or the clan hall is dropped.
            int cityId = jso.has("city_id") ? jso.getInt("city_id") : GameState.currentCity.id;
            if (cityId == GameState.currentCity.id)
                BuildingHelper.updateBuildingQueueFromJSON(jso, GameState.currentCity);
            else if (GameState.currentUser.clanHall != null && cityId == GameState.currentUser.clanHall.id)
                BuildingHelper.updateBuildingQueueFromJSON(jso, GameState.currentUser.clanHall);
        }

        // the city's destroy queue; its elements carry the city building id
        public static void updateCityBuildingDestroyQueue(JSONArray arr)
        {
            List<City.BuildingQueueElement> queue = GameState.currentCity.buildingDestroyQueue;
            // The destroy queue is replaced as a whole, not merged, so entries missing from the
            // array disappear.
            queue.Clear();
            for (int i = 0; i < arr.length(); i++)
            {
                JSONObject jb = arr.getJSONObject(i);
                // Server times in seconds are stored in milliseconds; a missing rank becomes 0.
                queue.Add(new City.BuildingQueueElement(jb.getInt("id"), jb.getInt("location_id"), jb.getLong("start_time") * 1000,
                    jb.getLong("finish_time") * 1000, jb.has("rank") ? jb.getInt("rank") : 0, jb.getInt("city_building_id")));
            }
            // The bottom bar's counter of build activities is refreshed after every queue change.
            ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance().getNamedControl("ViewportBottom");
            viewPortBottom.updateActivitiesCount(React.EnumCityAction.ROOM_BUILD);
        }

        #endregion

        #region windows

        // puts a window's footer at the bottom of the screen
        public static void moveBottomScreen(GameObject footer, float windowY)
        {
            int screenHeight = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
            float height = footer.GetComponent<UISprite>().localSize.y;
            // The footer's local y is -screen/2 + footer/2 - windowY: with a 1200-point UI, a
            // 100-point footer and windowY 0, it sits at -550, flush with the screen's bottom
            // edge.
            footer.transform.localPosition = new Vector3(footer.transform.localPosition.x, -screenHeight / 2f + height / 2f - windowY, footer.transform.localPosition.z);
        }

        // the UI of aspect ratio 2 is 120 points higher (UI Root 1200): a scroll panel grows downwards by that
        public static void aspectRatioResizePanel(UIPanel panel, int aspectRatio)
        {
            if (panel == null || GameState.aspectRatio != aspectRatio)
                return;
            Vector4 clip = panel.baseClipRegion;
            // Lowering the centre by 60 while growing the height by 120 keeps the top edge in
            // place and extends the bottom by 120.
            panel.baseClipRegion = new Vector4(clip.x, clip.y - 60f, clip.z, clip.w + 120f);
        }

        // a spinner instead of the button whose request is on its way
        public static void showWaitSpinner(GameObject button)
        {
            // Any earlier spinner is hidden first and its button shown again, so only one button
            // waits at a time.
            hideWaitSpinner();
            if (button == null)
                return;
            GameObject spinner = ControlCollection.getInstance().getNamedGO("WaitSpinner");
            spinner.transform.position = button.transform.position;
            NGUITools.SetActive(button, false);
            NGUITools.SetActive(spinner, true);
            // The button and spinner are remembered so hideWaitSpinner can restore them; with
            // nothing remembered it does nothing visible.
            GameState.waitButton = button;
            GameState.waitSpinner = spinner;
        }

        public static void hideWaitSpinner()
        {
            if (GameState.waitButton != null)
                NGUITools.SetActive(GameState.waitButton, true);
            if (GameState.waitSpinner != null)
                NGUITools.SetActive(GameState.waitSpinner, false);
            GameState.waitButton = null;
            GameState.waitSpinner = null;
        }

        public static void showWaitSpinnerWindow()
        {
            NGUITools.SetActive(ControlCollection.getInstance().getNamedGO("WaitSpinnerWindow"), true);
        }

        public static void hideWaitSpinnerWindow()
        {
            NGUITools.SetActive(ControlCollection.getInstance().getNamedGO("WaitSpinnerWindow"), false);
        }

        // a screen-wide blocker of input while windows are animated
        public static void showBlockScreen()
        {
            NGUITools.SetActive(ControlCollection.getInstance().getNamedGO("BlockScreen"), true);
        }

        public static void hideBlockScreen()
        {
            NGUITools.SetActive(ControlCollection.getInstance().getNamedGO("BlockScreen"), false);
        }

        public static void checkCampaignDialogWindow()
        {
            CampaignGlobalMapControl map = (CampaignGlobalMapControl)ControlCollection.getInstance().getNamedControl("CampaignGlobalMap");
            // Runs only when the campaign map holds a pending dialog; the dialog is cleared after
            // showing, so it appears once.
            if (map == null || map.dialog == null)
                return;
            CampaignDialogControl dialog = (CampaignDialogControl)ControlCollection.getInstance().getNamedControl("CampaignDialog");
            dialog.show(map.dialog.text, map.dialog.iconName, map.dialog.wndName);
            map.dialog = null;
        }

        public static void checkApkVersion()
        {
            // The check event is queued once; its argument, 10 * 60 * 1000, is ten minutes in
            // milliseconds.
            if (GameState.createCheckApkEvent)
            {
                GameState.createCheckApkEvent = false;
                EventQueue.instance().Enqueue(new CheckServerApkVersionEvent(10 * 60 * 1000));
            }
            // The update window opens only when the server reports a newer version and has not
            // been shown yet, and the counter keeps it from opening again.
            if (GameState.apkServerVersion > APK_VERSION && GameState.countOfShowExplicationWindowForUpdate == 0)
            {
                GameState.countOfShowExplicationWindowForUpdate++;
                ExplicationBigControl window = (ExplicationBigControl)ControlCollection.getInstance().getNamedControl("ExplicationBigWindow");
                window.showOneButton(TextConstants.NEED_UPDATE_APK(), TextConstants.UPDATE(), new IOpenFeudalsInMarketClick());
            }
        }

        #endregion

        #region promos

        public static void addNewPromoNotification(PriceListNew.Promo promo)
        {
            // The queue list is created on first use.
            if (GameState.queuePromos == null)
                GameState.queuePromos = new List<PriceListNew.Promo>();
            // A promo already in the queue, by the list's equality, is not added twice.
            if (GameState.queuePromos.Contains(promo))
                return;
            GameState.queuePromos.Add(promo);
            // The window is opened only when the queue was empty before; later promos wait until
            // removePromoNotificationFromQueue moves the queue on.
            if (GameState.queuePromos.Count == 1)
                checkPromoNotificationQueue();
        }

        // shows the first promo of the queue
        public static void checkPromoNotificationQueue()
        {
            if (GameState.queuePromos == null || GameState.queuePromos.Count == 0)
                return;
            PromoNotificationControl window = (PromoNotificationControl)ControlCollection.getInstance().getNamedControl("PromoNotification");
            // The head is shown only when the window is closed, so a visible promo is never
            // replaced.
            if (!window.isVisible())
                window.show(null, null, GameState.queuePromos[0]);
        }

        public static void removePromoNotificationFromQueue(bool needCheck)
        {
            // The head is dropped even when needCheck is false, which leaves the next promo
            // waiting until the queue is checked again.
            if (GameState.queuePromos != null && GameState.queuePromos.Count > 0)
                GameState.queuePromos.RemoveAt(0);
            if (needCheck)
                checkPromoNotificationQueue();
        }

        #endregion

        #region premium, trade, purchases

        // the premium timer closest to the remaining time (milliseconds): the shortest one that covers it, else the longest
        public static PremiumItem getNearestTimer(long remain)
        {
            PremiumItem covering = null, longest = null;
            int coveringAmount = int.MaxValue, longestAmount = -1;
            foreach (PremiumItem item in GameState.lstPremiumItems)
            {
                Timers timer = item.getAwardByType("timer") as Timers;
                if (timer == null)
                    continue;
                // Amounts are seconds and remain is milliseconds: with timers of 3600 and 28800, 2
                // hours remaining picks 28800, and 10 hours remaining picks the longest, 28800.
                if (timer.amount * 1000L >= remain && timer.amount < coveringAmount)
                {
                    covering = item;
                    coveringAmount = timer.amount;
                }
                if (timer.amount > longestAmount)
                {
                    longest = item;
                    longestAmount = timer.amount;
                }
            }
            // The result is null only when no premium item carries a timer.
            return covering ?? longest;
        }

        // the premium item whose subscription gives the bonus of the user's bonus
        public static PremiumItem premiumItemForUserBonus(UserBonus bonus)
        {
            if (bonus == null || bonus.bonus == null)
                return null;
            foreach (PremiumItem item in GameState.lstPremiumItems)
            {
                Subscription subscription = item.getAwardByType("subscription") as Subscription;
                if (subscription == null || subscription.bonuses == null)
                    continue;
                // Items are matched by bonus type only, and the first subscription with that type
                // wins.
                foreach (Bonus b in subscription.bonuses)
                    if (b.bonusType == bonus.bonus.bonusType)
                        return item;
            }
            return null;
        }

        /// <summary>
        /// Maps the offered item to its lot field; makeLot throws KeyNotFoundException for any
        /// other item.
        /// </summary>
        private static readonly Dictionary<int, string> lotFields = new Dictionary<int, string>
        {
            { 2002, "offer_wood" }, { 2003, "offer_stone" }, { 2004, "offer_iron" }, { 2005, "offer_food" }
        };

        // a market lot: the offered resource and its price in silver, as TradeLot reads lots
        public static JSONObject makeLot(int offerItem, int offerCount, float cost)
        {
            JSONObject lot = new JSONObject();
            lot.put(lotFields[offerItem], offerCount);
            // Math.Round rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
            lot.put("require_silver", (int)Math.Round(cost));
            return lot;
        }

        // keeps a purchase's receipt on the device until the server has registered it
        public static void saveMyGooglePurchase(string purchaseId, string receipt)
        {
            // A second receipt for the same purchase id replaces the first before the list is
            // written to storage.
            GameState.MyPurchaseRecieptList[purchaseId] = receipt;
            savePurchases();
        }

        // the server's registered purchases: those are forgotten, the others are sent again
        public static void checkPayments(List<string> registered)
        {
            // The list is iterated over a copy because removing entries from the dictionary while
            // enumerating it would throw.
            foreach (KeyValuePair<string, string> purchase in new List<KeyValuePair<string, string>>(GameState.MyPurchaseRecieptList))
            {
                // Registered purchases are forgotten; the others are sent to the server again and
                // kept until a later check lists them.
                if (registered.Contains(purchase.Key))
                    GameState.MyPurchaseRecieptList.Remove(purchase.Key);
                else
                    PostHelper.googlePlayPayment(purchase.Key, purchase.Value);
            }
            savePurchases();
        }

        private static void savePurchases()
        {
            // Entries are written as purchaseId and purchaseRecieps with indices 0 to n-1, and
            // myPurchaseCount records n.
            int i = 0;
            foreach (KeyValuePair<string, string> purchase in GameState.MyPurchaseRecieptList)
            {
                API.instance.Storage.SaveData("purchaseId" + i, purchase.Key);
                API.instance.Storage.SaveData("purchaseRecieps" + i, purchase.Value);
                i++;
            }
            API.instance.Storage.SaveData("myPurchaseCount", i);
        }

        // the times the cities' defence failed, kept on the device as "city=time;..."
        public static void loadDefenceFail()
        {
            GameState.cityDefenceFailTime.Clear();
            string stored = API.instance.Storage.GetDataS("cityDefenceFailTime");
            // Empty entries from a trailing or doubled ";" are skipped by RemoveEmptyEntries.
            foreach (string pair in stored.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=');
                long time;
                // Malformed pairs are skipped: from "12=1700;abc;7=x" only city "12" with time
                // 1700 is kept.
                if (kv.Length == 2 && long.TryParse(kv[1], out time))
                    GameState.cityDefenceFailTime.Add(kv[0], time);
            }
        }

        #endregion

        #region quests

        public static List<int> getUncompleteQuestIds()
        {
            List<int> ids = new List<int>();
            // A quest mapped to false is uncompleted.
            foreach (KeyValuePair<int, bool> quest in GameState.currentUser.quests)
                if (!quest.Value)
                    ids.Add(quest.Key);
            return ids;
        }

        // the player's uncompleted quests, most important (lowest priority number) first
        public static List<ServerQuest> getUncompleteQuests()
        {
            List<ServerQuest> quests = new List<ServerQuest>();
            // Ids without a quest definition in GameState.quest are left out.
            foreach (int id in getUncompleteQuestIds())
                if (GameState.quest.ContainsKey(id))
                    quests.Add(GameState.quest[id]);
            // List.Sort is not stable, so quests of equal priority can come in any order.
            quests.Sort((a, b) => a.priority.CompareTo(b.priority));
            return quests;
        }

        public static int getRecommendedQuestId()
        {
            List<ServerQuest> quests = getUncompleteQuests();
            // 0 stands for no recommended quest when every quest is completed or none is known.
            return quests.Count > 0 ? quests[0].id : 0;
        }

        #endregion

        // the material of the scene sprites is made by the renderer; the stand-in has none to refresh
        public static void refreshMaterialShader()
        {
        }
    }
}
