/*
 * Holds the client's shared state as static fields on one class, so every caller in the process
 * reads and writes the same values, and none of the members below take a lock. init() is the
 * single setup path. It creates the worker, calls VisibleMap.instance(), fills resourceMap and
 * createCityCost, schedules UpdateInterfaceEvent, and fills the two wall tables. All of these
 * fills use Dictionary.Add, so a second init() throws on keys that already exist. addObject and
 * removeObject keep the objects index grouped by id, and removeObject also drops the object from
 * roomsOP. switchWallBinName maps each intact wall bin name to the destroyed bin name that keys
 * wallDestroyCoords.
 */
using System;

using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace feudals2
{
    public class GameState
    {
        public static bool globalPause = false;
        public static bool canClickMyField = false;
        /// <summary>
        /// The cache keyed by string is created once with the type and is not reassigned by any
        /// member here, so its entries last until some caller removes them.
        /// </summary>
        public static Dictionary<String, Sprite> spriteDictionary = new Dictionary<String, Sprite>();

        public static bool shouldExit = false;
        /// <summary>
        /// volatile makes a write from one thread visible to reads on other threads without stale
        /// caching; it adds no locking around the flag's use.
        /// </summary>
        public static volatile bool startPostworker = false;

        public static bool stopLogo = false;

        public static bool executingEvent = false;
        public static bool dontBlockFromDLC = true;

        public static int countFailLoadTex = 0;
        public static string faqUrl = "file:///android_res/raw/index.html";
        public const string CONTROL_LOUPE = "Loupe";

        public static bool dontMoveObjectWithViewport = false;

        /// <summary>
        /// The fields from here to opForUnitUpgrade have no initializer. References start null,
        /// numbers start at 0 and bools start false until other code assigns them, so readers must
        /// allow for null before then.
        /// </summary>
        public static CompanyPoint currentCampaignPoint;
        public static int cityIdForAttack;
        public static int attackType;
        public static bool isForCampaign;
        /// <summary>
        /// This is a two-level map: the outer int key selects an inner map from int to
        /// SelectedArmyElement. It starts null, so it must be created before anything is added.
        /// </summary>
        public static Dictionary<int, Dictionary<int, SelectedArmyElement>> selectedArmy;
        public static List<PriceListNew.Promo> queuePromos;
        public static int recommendedQuestId;
        public static int mainCity;
        public static AuthData authData;
        public static Clan targetClan;
        public static int targetCityId;
        public static int targetMissionType;
        public static int targetId;
        /// <summary>
        /// It has the same two-level shape as selectedArmy but holds Troop values, and it is also
        /// null until assigned.
        /// </summary>
        public static Dictionary<int, Dictionary<int, Troop>> sendArmyDictionary;
        public static int clanAction;
        public static int tmpBuildingId;
        /// <summary>
        /// The @ prefix lets the field use the C# keyword event as its name.
        /// </summary>
        public static GameEvent @event;
        public static CheckNewMail evMail;
        public static CheckNewReport evReport;
        public static CheckNews evNews;
        public static GetNewChatMessagesEvent evChat;
        public static long tapedCityBuildingId;
        public static List<int> unlockLocation;
        /// <summary>
        /// The int? values let a key be present with no number, so a lookup can return null rather
        /// than 0.
        /// </summary>
        public static Dictionary<CommonConstants.Items, int?> exchangeCount;
        public static bool tmpFlag;
        public static string tmpStr;
        public static ObjectPosition opForUnitUpgrade;

        /// <summary>
        /// Holds one dialog entry for singleDialogWindowQueue; all four fields come straight from
        /// the constructor.
        /// </summary>
        public class DialogWindow
        {
            /// <summary>
            /// The String.Empty initializers are overwritten by the constructor, so passing null
            /// leaves that field null, not empty.
            /// </summary>
            public string text = String.Empty;
            public string imgName = String.Empty;
            public string sId = String.Empty;
            public bool needClose;

            public DialogWindow(string text, string imgName, string sId, bool needClose)
            {
                this.text = text;
                this.imgName = imgName;
                this.sId = sId;
                this.needClose = needClose;
            }
        }
        public static int showEstimateForGold = 0;
        public static bool createEstimateEvent = true;
        public static bool createCheckApkEvent = true;
        public static bool createEstimateForGoldEvent = true;
        public static bool showEstimateForGoldForCurrentuser = false;
        public static int countOfShowExplicationWindowForUpdate = 0;

        public static List<DialogWindow> singleDialogWindowQueue = new List<DialogWindow>();

        /// <summary>
        /// volatile covers only the reference. A newly assigned dictionary is seen at once on other
        /// threads, but Add or Remove on the current dictionary gets no synchronization.
        /// </summary>
        public static volatile Dictionary<int?,BuildingProductivity> buildingProductivity = new Dictionary<int?,BuildingProductivity>();

        /// <summary>
        /// Unity's two-argument Vector3 constructor sets z to 0, so this starts at the origin.
        /// </summary>
        public static Vector3 randomFreeCord = new Vector3(0, 0);
        /// <summary>
        /// removeObject removes an object from this list when it leaves objects. addObject never
        /// adds to it, so entries arrive from elsewhere.
        /// </summary>
        public static List<ObjectPosition> roomsOP = new List<ObjectPosition>();

        public static bool showMapIndicator = true;
        public static bool showBuildingIndicator = true;
        public static bool isJustLogin = true;
        public static int openedCategory = 1;
        public static int openedResourceCategory = 1;

        public static ObjectPosition armyDistance1 = null;
        public static ObjectPosition armyDistance2 = null;
        public static ObjectPosition armyDistance3 = null;
        public static ObjectPosition armyDistance4 = null;
        public static ObjectPosition armyDistance5 = null;
        public static ObjectPosition armyDistance6 = null;
        public static ObjectPosition armyDistance7 = null;
        public static ObjectPosition armyDistance8 = null;

        public static bool showMapGrid = true;
        public static ObjectPosition mapGrid = null;
        public static bool updateMailSlider = false;
        public static bool newMes = true;
        public static bool showWithoutNormalState = false;
        public static bool fblogin = false;
        public static bool twlogin = false;
        public static bool saveScreen = false;
        public static bool screenDone = true;
        public static string screenName = null;
        public static string token = null;
        public static int user_id = -1;
        public static int server = 1;
        public static string locale = null;

        public static int currentChatCategory = 0;
        public static int armyDistance = 0;

        public static bool loadingQuestsFlag = false;
        public static UserOnlineBonus userOnlineBonus = new UserOnlineBonus();
        /// <summary>
        /// readonly fixes only the reference. initWallCoords fills this table and wallDestroyCoords
        /// with Add, so both stay empty until init() runs, and a second fill throws on duplicate
        /// keys.
        /// </summary>
        public static readonly Dictionary<string, Vector3> wallCoords = new Dictionary<string, Vector3>();
        public static readonly Dictionary<string, Vector3> wallDestroyCoords = new Dictionary<string, Vector3>();

        public static DatabaseMapHelper dbMap = null;

        public static int dbServerVersion = 1;

        public static int apkServerVersion = 1;

        public static int serverSpeed = 2;
        public static int serverProductivitySpeed = 2;

        /// <summary>
        /// These four start as empty instances rather than null, so reads before they are replaced
        /// get default member values instead of a NullReferenceException.
        /// </summary>
        public static User currentUser = new User();
        public static City currentCity = new City();
        public static User targetUser = new User();
        public static City targetCity = new City();
        /// <summary>
        /// Unlike the objects above, these three lists start null and must be assigned before any
        /// Add or enumeration.
        /// </summary>
        public static List<int?> profileUserVec = null;
        public static List<int?> profileCityVec = null;
        public static List<int?> reportsToDelete = null;

        public static JSONObject clanActivities = new JSONObject();

        public static List<CityForClanHelp> cityForClanHelp = new List<CityForClanHelp>();

        public static List<Clan.ClanInList> listOfClan = new List<Clan.ClanInList>();
        public static List<ClanmateHelpQueue> clanmateHelpQueue = new List<ClanmateHelpQueue>();
        /// <summary>
        /// SortedDictionary keeps messages ordered by their int key. Enumeration therefore runs
        /// from the smallest key to the largest, whatever order the messages were inserted in.
        /// </summary>
        public static SortedDictionary<int, ChatMessage> chat = new SortedDictionary<int, ChatMessage>();
        public static SortedDictionary<int, ChatMessage> clanChat = new SortedDictionary<int, ChatMessage>();

        public static Dictionary<int, int> clanRangHelper = new Dictionary<int, int>();

        public static List<ObjectPosition> destroyedBuildings = new List<ObjectPosition>();
        /// <summary>
        /// It is private and assigned only in init(); each init() call replaces the previous
        /// GameWorker.
        /// </summary>
        private static GameWorker worker;

        /// <summary>
        /// initResourceMap fills this with outer keys 1 to 10. Each key maps to its own inner table
        /// with keys 1 to 4 whose values sum to 12.
        /// </summary>
        public static Dictionary<int, Dictionary<int, int>> resourceMap = new Dictionary<int, Dictionary<int, int>>();
        public static List<Garbage> garbage = new List<Garbage>();
        public static Dictionary<int, ObjectPosition> garbageOnMap = new Dictionary<int, ObjectPosition>();
        public static Dictionary<int, GiftWorldMap> giftWorldMap = new Dictionary<int, GiftWorldMap>();
        public static List<TradeLot> tradeLots = new List<TradeLot>();
        public static int lotCount = 0;
        public static List<TradeLot> tradeUserLots = new List<TradeLot>();
        public static int userLotCount = 0;
        public static bool isNewReport = false;

        /// <summary>
        /// initResourceMap adds five entries, each valued 2250, keyed by the CommonConstants.items
        /// lookups for 2002, 2003, 2004, 2005 and 2008.
        /// </summary>
        public static Dictionary<CommonConstants.Items, int> createCityCost = new Dictionary<CommonConstants.Items, int>();

        public static Dictionary<int, RespectContract> respectContracts = new Dictionary<int, RespectContract>();

        public static List<ObjectPosition> objectforbuild = new List<ObjectPosition>();
        public static ObjectPosition objectforcancel = null;
        public static Research researchforresearch = null;

        public static GameEvent armyEvent = null;
        public static int currentState = 1;
        public static Dictionary<int?, TroopInfo> troopShop = new Dictionary<int?, TroopInfo>();
        public static Dictionary<int?, CompanyPoint> companyPoints = new Dictionary<int?, CompanyPoint>();
        public static Dictionary<int?, CompanyRegions> companyRegions = new Dictionary<int?, CompanyRegions>();
        public static readonly Dictionary<int?, UnitUpgrade> troopUpgrades = new Dictionary<int?, UnitUpgrade>();
        public static List<UnitUpgradeCost> troopUpgradesCost = new List<UnitUpgradeCost>();

        public static Dictionary<int?, string> avatarList = new Dictionary<int?, string>();
        public static Dictionary<int?, string> clanAvatarList = new Dictionary<int?, string>();
        public static Dictionary<int?, Research> researchListById = new Dictionary<int?, Research>();
        public static Dictionary<int?, Research> researchListByData = new Dictionary<int?, Research>();
        public static Dictionary<int, int> buildingTypeResearch = new Dictionary<int, int>();
        public static Dictionary<int?, HeroInfo> dicHeroes = new Dictionary<int?, HeroInfo>();
        public static Dictionary<int?, Room> rooms = new Dictionary<int?, Room>();
        public static Dictionary<int?, Science> science = new Dictionary<int?, Science>();
        public static Dictionary<int?, UnionScience> unionScience = new Dictionary<int?, UnionScience>();
        public static Dictionary<int?, Achievement> achievements = new Dictionary<int?, Achievement>();
        public static Dictionary<int?, Achievement> achievementClan = new Dictionary<int?, Achievement>();
        public static readonly Dictionary<int, ClanLevel> clanLevels = new Dictionary<int, ClanLevel>();
        /// <summary>
        /// As with buildingProductivity, volatile guards only the reference swap, not changes made
        /// inside the Field object.
        /// </summary>
        public static volatile Field field = new Field();
        public static Dictionary<int?, BuildingInfo> ServerBuildingList = new Dictionary<int?, BuildingInfo>();
        public static List<BuildingInfo> CityAvaliableBuildingList = new List<BuildingInfo>();
        public static List<BuildingInfo> CitadelAvaliableBuildingList = new List<BuildingInfo>();
        /// <summary>
        /// It is declared as IDictionary, so callers see only the interface. Each inner
        /// SortedDictionary keeps its BuildingInfo entries ordered by int key.
        /// </summary>
        public static IDictionary<int, SortedDictionary<int, BuildingInfo>> BuildingInfos = new Dictionary<int, SortedDictionary<int, BuildingInfo>>();
        public static Dictionary<int, BonusType> dicBonusTypes = new Dictionary<int, BonusType>();
        public static Dictionary<int, Subscription> dicSubscriptions = new Dictionary<int, Subscription>();
        public static List<Subscription> lstSubscriptions = new List<Subscription>();
        public static Dictionary<int, PremiumItem> dicPremiumItems = new Dictionary<int, PremiumItem>();
        public static List<PremiumItem> lstPremiumItems = new List<PremiumItem>();
        public static Dictionary<int, ClanPost> dicClanPost = new Dictionary<int, ClanPost>();
        public static Dictionary<int, ClanPost> dicClanPostById = new Dictionary<int, ClanPost>();
        public static Dictionary<int, PurchaseType> purchaseType = new Dictionary<int, PurchaseType>();
        public static Dictionary<int, ServerQuest> quest = new Dictionary<int, ServerQuest>();
        public static Dictionary<int, Condition> conditions = new Dictionary<int, Condition>();
        public static Dictionary<int, Timers> timersList = new Dictionary<int, Timers>();
        public static Dictionary<int, int> cultureCityCounts = new Dictionary<int, int>();

        public static List<Army> reinforce = new List<Army>();
        public static Dictionary<int, List<Army>> armyMovement = new Dictionary<int, List<Army>>();
        public static List<Army> allArmyMovementToCity = new List<Army>();

        public static Dictionary<int, List<Army>> armyMovementCompany = new Dictionary<int, List<Army>>();

        public static Dictionary<int, City> clanHalls = new Dictionary<int, City>();
        public static Dictionary<int, long> clanHallsAddress = new Dictionary<int, long>();
        public static List<Carriage> carriageMovement = new List<Carriage>();

        //Rating
        public static Rating rating = new Rating();
        public static Rating ratingClan = new Rating();
        public static Rating ratingClanHall = new Rating();
        public static int cardOnPageFromResolution = 10;

        public static readonly Dictionary<int?, List<string>> distributionList = new Dictionary<int?, List<string>>();
        public static List<int?> resourceList = new List<int?>();
        public static List<Pair<string, int?>> newFonts = new List<Pair<string, int?>>();
        public static List<int?> serverQuestToCheck = new List<int?>();
        public static bool savingState = false;
        public static bool flagScroll = false;
        public static Dictionary<string, PurchasableItem> PurchaseDictionary = new Dictionary<string, PurchasableItem>();
        public static Dictionary<string, string> MyPurchaseRecieptList = new Dictionary<string, string>();
        public static List<string> blockedObjects = new List<string>();
        public static List<string> unblockedControls = new List<string>();
        public static bool allControlsUnblocked = true;

        public static float progressLoadingTexture = 0.0f;
        public static long lastProgressText = 0;

        public static bool forceGridRebuild = true;

        public static int totalTextures = 0;
        public static readonly List<int?> textureToDelete = new List<int?>();

        /// <summary>
        /// A static field initializer sets this once, when the type's statics are initialized
        /// before first use. It is not reset by init(), so it records the server time of first
        /// access.
        /// </summary>
        public static long lastFpsCheck = ServerTimer.getCurrentServerTime();
        public static long frames = 0;

        public static Vector3 mapScrollOffset = new Vector3();
        public static long lastMapScrollStartTime = 0;
        public static Vector3 mapScrollInertion = new Vector3();
        public static Vector3 lastMapScrollOffset = new Vector3();
        public static bool mapScrollFlag = false;
        public static bool mapInertialScrollFlag = false;

        public static bool getMapAreaFlag = false;
        public static long lastMapCellsRequest = 0;

        public static bool actionAfterScroll = false;
        public static bool isQuestButtonLong = true;
        public static int tutorialFinish = 0;

        public static HideAllControls hideControlsEvent = null;

        public static int gameMode = 0;
        public static int gameFogMode = 0;
        public static bool sound = true;

        /// <summary>
        /// builtBuildingCounterIncrement maintains these per-bin-name counts. An int? entry can
        /// hold null, and the increment leaves such an entry null instead of counting it.
        /// </summary>
        public static readonly Dictionary<string, int?> builtBuildingCounter = new Dictionary<string, int?>();

        public static bool canBuild = true;
        public static ObjectPosition flagObjectMoving = null;
        public static ObjectPosition tmpObjectPosition = null;
        /// <summary>
        /// Vector3 is a struct, so this copies CommonConstants.nullVector as it is at type
        /// initialization, and later changes to either value do not affect the other.
        /// </summary>
        public static Vector3 flagObjectMovingStartPosition = CommonConstants.nullVector;
        public static ObjectPosition fogObjectPosition = null;
        public static Vector3 currentMovingObjectCoord = CommonConstants.nullVector;
        /// <summary>
        /// The key is an ObjectPosition, so lookups rely on that type's Equals and GetHashCode. The
        /// same holds for objectIcons.
        /// </summary>
        public static Dictionary<ObjectPosition, IndicatorCollection.ArrowIndicator> objectArrows = new Dictionary<ObjectPosition, IndicatorCollection.ArrowIndicator>();
        public static Dictionary<GameObject, GameObject> controlArrows = new Dictionary<GameObject, GameObject>();
        public static readonly Dictionary<ObjectPosition, List<string>> objectIcons = new Dictionary<ObjectPosition, List<string>>();
        /// <summary>
        /// addObject and removeObject maintain this index from ObjectPosition.id to every object
        /// carrying that id. A key is dropped once its list becomes empty.
        /// </summary>
        public static readonly Dictionary<int?, List<ObjectPosition>> objects = new Dictionary<int?, List<ObjectPosition>>();
        public static ObjectPosition flagObjectShowDecoratedArea = null;
        public static bool needHideControl = false;
        public static List<ObjectPosition> buildingTiles = new List<ObjectPosition>();
        public static int state = 0;

        public static long viewportMovingState = 0;
        public static RectF startAndFinishVieportMovingPoint = new RectF();
        public static bool showLoginWindowFlag = false;
        public static int displayResourceType = 1;

        public static int tmpId = 0;
        public static Vector3 tmpPoint = new Vector3();
        public static List<Pair<int?, int?>> tmpArray = new List<Pair<int?,int?>>();
        public static List<TroopInfo> troopArray = new List<TroopInfo>();

        public static Army armyTroops;

        public static bool loadCategoryPremiumFlag = false;
        public static bool updateCategoryPremiumFlag = false;
        public static bool showResoureces = true;

        public static int timerCost = 0;

        public static List<ServerInfo> serverList = new List<ServerInfo>();
        public static int animatedWindowCount = 0;

        public static bool disableBack = false;

        public static int acccelerateValidator = 0;

        public static bool showNormalState = false;
        public static bool hideInfoButton = false;

        public static bool longTap = false;

        public static int mercenariesPackCost;
        public static int fillWarehouseCost;

        public static List<Mercenaries> lstMercenaries = new List<Mercenaries>();
        public static Dictionary<int, Mercenaries> mercenaries = new Dictionary<int, Mercenaries>();
        public static List<FillWarehouse> fillWarehouse = new List<FillWarehouse>();

        public static string opponentName;
        public static int opponentId;
        public static int accelActionId;
        public static int accelId;
        public static int accelQueueId;
        public static List<UIAtlas> atlasList;

        public static long lastFinishTime = 0;

        public static int addQueueFactor = 2;
        public static WorldMapTile tmpMapTile;

        public static Dictionary<string, long> cityDefenceFailTime = new Dictionary<string, long>();
        public static int maxResourceBuildingCount = 25;

        public static int clanChangeRole = -1;

        public static bool attackOnClanHall = false;
        public static bool attackOnField = false;
        public static int buildingSortType;
        public static bool myReinforce;
        public static bool armySend;

        public static IClick sendArmyTab1Click = null;
        public static IClick sendArmyTab2Click = null;
        public static IClick sendArmyTab3Click = null;
        public static int SwitchMapAnimDuration = 2500;

        public static int windowAnimDurationMillis = 300;
        public static float windowAnimDuration = 0.33f;

        public static UnityEngine.GameObject waitButton = null;
        public static UnityEngine.GameObject waitSpinner = null;
        public static bool showBackground = false;

        public static bool lastDialog = true;
        public static bool animateWindows = true;

        public static int aspectRatio = 1;

        public static float windowPositionY = -289f;

        public static Dictionary<int, int> fieldsLocalizeIds = new Dictionary<int, int>();

        public static bool showArrowConstructor;

        /// <summary>
        /// Fills createCityCost and resourceMap using Add only, so it must run once per process;
        /// init() calls it.
        /// </summary>
        public static void initResourceMap()
        {
            createCityCost.Add(CommonConstants.items[2002], 2250);
            createCityCost.Add(CommonConstants.items[2003], 2250);
            createCityCost.Add(CommonConstants.items[2004], 2250);
            createCityCost.Add(CommonConstants.items[2005], 2250);
            createCityCost.Add(CommonConstants.items[2008], 2250);
            //1
            Dictionary<int, int> chance = new Dictionary<int, int>();
            // In every block the four inner values sum to 12. For key 1 that is 9 + 1 + 1 + 1.
            chance.Add(2, 9);
            chance.Add(1, 1);
            chance.Add(4, 1);
            chance.Add(3, 1);
            // Add throws ArgumentException if key 1 already exists, so a repeated call fails here
            // or at createCityCost above.
            resourceMap.Add(1, chance);
            //2
            chance = new Dictionary<int, int>();
            chance.Add(2, 4);
            chance.Add(1, 3);
            chance.Add(4, 2);
            chance.Add(3, 3);
            resourceMap.Add(2, chance);
            //3
            chance = new Dictionary<int, int>();
            chance.Add(2, 5);
            chance.Add(1, 1);
            chance.Add(4, 4);
            chance.Add(3, 2);
            resourceMap.Add(3, chance);
            //4
            chance = new Dictionary<int, int>();
            chance.Add(2, 5);
            chance.Add(1, 3);
            chance.Add(4, 3);
            chance.Add(3, 1);
            resourceMap.Add(4, chance);
            //5
            chance = new Dictionary<int, int>();
            chance.Add(2, 3);
            chance.Add(1, 3);
            chance.Add(4, 1);
            chance.Add(3, 5);
            resourceMap.Add(5, chance);
            //6
            chance = new Dictionary<int, int>();
            chance.Add(2, 5);
            chance.Add(1, 2);
            chance.Add(4, 2);
            chance.Add(3, 3);
            resourceMap.Add(6, chance);
            //7
            chance = new Dictionary<int, int>();
            chance.Add(2, 4);
            chance.Add(1, 3);
            chance.Add(4, 3);
            chance.Add(3, 2);
            resourceMap.Add(7, chance);
            //8
            chance = new Dictionary<int, int>();
            chance.Add(2, 4);
            chance.Add(1, 4);
            chance.Add(4, 3);
            chance.Add(3, 1);
            resourceMap.Add(8, chance);
            //9
            chance = new Dictionary<int, int>();
            // Keys 9 and 10 get identical inner tables: 7, 2, 1 and 2 for inner keys 2, 1, 4 and
            // 3.
            chance.Add(2, 7);
            chance.Add(1, 2);
            chance.Add(4, 1);
            chance.Add(3, 2);
            resourceMap.Add(9, chance);
            //10
            chance = new Dictionary<int, int>();
            chance.Add(2, 7);
            chance.Add(1, 2);
            chance.Add(4, 1);
            chance.Add(3, 2);
            resourceMap.Add(10, chance);

        }

        /// <summary>
        /// Counts how many times a bin name has been passed in. A new name is stored as 1, and an
        /// existing non-null count goes up by one, so three calls with the same name leave 3.
        /// </summary>
        public static void builtBuildingCounterIncrement(string binFileName)
        {
            if (!builtBuildingCounterIsExist(binFileName))
            {
                builtBuildingCounter.Add(binFileName, 1);
            }
            else
            {
                int? counter = builtBuildingCounter[binFileName];
                // If the stored value is null it stays null and is written back unchanged, so that
                // name never starts counting.
                if (counter != null)
                    counter = (int)counter + 1;
                // int? is a value type, so the incremented copy must be stored back into the
                // dictionary. Changing counter alone would leave the entry as it was.
                builtBuildingCounter[binFileName] = counter;
            }
        }

        /// <summary>
        /// A null binFileName makes ContainsKey throw ArgumentNullException, so the increment above
        /// fails the same way for null.
        /// </summary>
        public static bool builtBuildingCounterIsExist(string binFileName)
        {
            return builtBuildingCounter.ContainsKey(binFileName);
        }

        public static void initResources()
        {
        }

        public static void initBuildings()
        {
        }

        /// <summary>
        /// Clear keeps the same list instance, so every existing reference to newFonts sees it
        /// empty.
        /// </summary>
        public static void initFonts()
        {
            newFonts.Clear();
        }


        /// <summary>
        /// Each key is looked up through binAccociateDict, so a missing name throws
        /// KeyNotFoundException, and a repeat call throws on duplicate keys. Intact and destroyed
        /// entries share coordinates for 01, 03, 04 and 07, and differ for 02, 05 and 06. For 06
        /// the values are (35, 55) intact and (20, 20) destroyed.
        /// </summary>
        public static void initWallCoords()
        {
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_01"], new Vector3(101, 53));
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_02"], new Vector3(101, 54));
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_03"], new Vector3(81, 67));
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_04"], new Vector3(51, 74));
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_05"], new Vector3(43, 68));
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_06"], new Vector3(20, 20));
            wallDestroyCoords.Add(CommonConstants.binAccociateDict["wall_destroyed_07"], new Vector3(31, 28));

            wallCoords.Add(CommonConstants.binAccociateDict["wall_01"], new Vector3(101, 53));
            wallCoords.Add(CommonConstants.binAccociateDict["wall_02"], new Vector3(101, 55));
            wallCoords.Add(CommonConstants.binAccociateDict["wall_03"], new Vector3(81, 67));
            wallCoords.Add(CommonConstants.binAccociateDict["wall_04"], new Vector3(51, 74));
            wallCoords.Add(CommonConstants.binAccociateDict["wall_05"], new Vector3(43, 66));
            wallCoords.Add(CommonConstants.binAccociateDict["wall_06"], new Vector3(35, 55));
            wallCoords.Add(CommonConstants.binAccociateDict["wall_07"], new Vector3(31, 28));
        }

        /// <summary>
        /// Compares binName with each mapped intact wall name in turn and returns the matching
        /// destroyed name, so the mapped wall_03 name yields the mapped wall_destroyed_03 name. A
        /// null binName throws on the first Equals.
        /// </summary>
        public static string switchWallBinName(String binName)
        {
            if (binName.Equals(CommonConstants.binAccociateDict["wall_01"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_01"];
            }
            if (binName.Equals(CommonConstants.binAccociateDict["wall_02"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_02"];
            }
            if (binName.Equals(CommonConstants.binAccociateDict["wall_03"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_03"];
            }
            if (binName.Equals(CommonConstants.binAccociateDict["wall_04"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_04"];
            }
            if (binName.Equals(CommonConstants.binAccociateDict["wall_05"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_05"];
            }
            if (binName.Equals(CommonConstants.binAccociateDict["wall_06"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_06"];
            }
            if (binName.Equals(CommonConstants.binAccociateDict["wall_07"]))
            {
                return CommonConstants.binAccociateDict["wall_destroyed_07"];
            }
            // Any name that is not one of the seven intact wall names gets this fixed string. It
            // is not a key of wallDestroyCoords, so callers must check before using it as one.
            return "nope =(";
        }

        /// <summary>
        /// Runs setup in a fixed order: the empty resource step, a new worker, the
        /// VisibleMap.instance() call, the resource tables, the interface update schedule, and then
        /// the wall tables. The Add-based steps make this a once-only call.
        /// </summary>
        public static void init()
        {
            initResources();
            worker = new GameWorker();
            VisibleMap mapit = VisibleMap.instance();
            initResourceMap();
            UpdateInterfaceEvent.sheduleFirst(10L, 500L);
            initWallCoords();
        }

        /// <summary>
        /// Appends the object to the list for its id, creating a one-item list the first time. For
        /// example, two objects with id 7 leave objects[7] holding both, in the order they were
        /// added.
        /// </summary>
        public static void addObject(ObjectPosition @object)
        {
            int objId = @object.id;
            if (objects.ContainsKey(objId))
            {
                List<ObjectPosition> objOPs = objects[objId];
                // A null list stored under the id is not replaced, so the object is not recorded
                // and the key keeps mapping to null.
                if (objOPs != null)
                {
                    objOPs.Add(@object);
                }
                // Removing and re-adding puts the same list back under the same key, so the
                // id-to-list mapping is unchanged apart from the append.
                objects.Remove(objId);
                objects.Add(objId, objOPs);
            }
            else
            {
                List<ObjectPosition> objOPs = new List<ObjectPosition>();
                objOPs.Add(@object);
                objects.Add(objId, objOPs);
            }
        }

        /// <summary>
        /// Removes the object from its id's list and deletes the key when that list empties. If id
        /// 7 holds [a, b], removing a leaves [b], and then removing b removes key 7.
        /// </summary>
        public static void removeObject(ObjectPosition @object)
        {
            int objId = @object.id;
            if (objects.ContainsKey(objId))
            {
                List<ObjectPosition> objOPs = objects[objId];
                // List.Remove removes the first item equal to the object and simply returns false
                // when there is none. A null list stored under the id would throw here.
                objOPs.Remove(@object);
                objects.Remove(objId);
                // The key is re-added only while items remain, so a present key always maps to a
                // non-empty list from this path.
                if (objOPs.Count > 0)
                {
                    objects.Add(objId, objOPs);
                }
            }
            // Contains followed by Remove removes only the first matching entry, so a duplicate in
            // roomsOP would stay.
            if (roomsOP.Contains(@object))
            {
                roomsOP.Remove(@object);
            }
        }
    }
}
