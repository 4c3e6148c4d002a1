/*
 * Keeps one shared registry that maps names to window objects and supplies static helpers for the
 * UI objects under them. loadUI must run before getNamedControl or NamedControls return anything:
 * it builds each Control, stores it by name and then fills noneBlurControls by looking those names
 * back up. The show and hide queues and animatedControls are public collections that other code
 * fills and reads; nothing in this class changes them. The static helpers find a descendant by
 * name, attach a click handler through a ButtonClick component, set sprite names and tint sprites
 * gray or back to white while keeping each sprite's alpha.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    // The registry of windows: every Control once, under the name the code asks for it by,
    // and the queues of windows to show and hide that API.Update carries out.
    public class ControlCollection
    {
        /// <summary>
        /// The single instance, made on the first getInstance call.
        /// </summary>
        private static ControlCollection instance;

        /// <summary>
        /// The public field and NamedControls hand out the same dictionary, so a change made
        /// through either is seen by every caller; keys compare case-sensitively.
        /// </summary>
        public Dictionary<String, Control> namedControls = new Dictionary<String, Control>();

        // windows whose hiding their own animation finishes (API.Update leaves them active)
        public Dictionary<String, Control> animatedControls = new Dictionary<String, Control>();

        // windows that do not blur the map behind them (the HUD)
        public List<Control> noneBlurControls = new List<Control>();

        /// <summary>
        /// Each pair holds a window object and a name; this class never adds to or clears these
        /// lists.
        /// </summary>
        public List<Pair<GameObject, string>> controlsToShow = new List<Pair<GameObject, string>>();
        public List<Pair<GameObject, string>> controlsToHide = new List<Pair<GameObject, string>>();

        /// <summary>
        /// Half intensity on each color channel; setSpritesColor applies only the RGB part and
        /// keeps the sprite's own alpha.
        /// </summary>
        private static readonly Color GRAY = new Color(0.5f, 0.5f, 0.5f);

        /// <summary>
        /// Creation is lazy and leaves the registry empty; loadUI has to be called separately to
        /// fill it.
        /// </summary>
        public static ControlCollection getInstance()
        {
            if (instance == null)
                instance = new ControlCollection();
            return instance;
        }

        public Dictionary<String, Control> NamedControls
        {
            get { return namedControls; }
        }

        // creates every window once; the first three are used by the constructors of others
        public void loadUI()
        {
            // getNamedControl gives null for a name not yet added, so any constructor that looks
            // up one of these three depends on them staying above the rest.
            add("ViewportLeftTop", new ViewPortTopLeft());
            add("AssistantBigWindow", new AssistantBigControl());
            add("AssistantSmallWindow", new AssistantSmallControl());

            // Keys do not always follow the class name ("Rooms" holds CityRoomControl,
            // "Loupe46713" holds LoupeEnemyCityControl), so callers must use the exact string
            // given here.
            add("Accelerate", new AccelerateControl());
            add("Achievements", new AchivmentsControl());
            add("AddClanNew", new AddClanNewControl());
            add("Adept", new AdeptControl());
            add("Altar", new AltarControl());
            add("ArmyCategory", new ArmyCategory());
            add("ArmyMovements", new ArmyMovementControl());
            add("ArmyMovementDetail", new ArmyMovementDetailControl());
            add("AvatarChange", new AvatarChangeControl());
            add("BadConnectionWindow", new BadConnectionControl());
            add("Bank", new BankControl());
            add("BeginnerChest", new BeginnerChestControl());
            add("Blur", new BlurControl());
            add("BonusMy", new BonusMyControl());
            add("BuildingAgregator", new BuildingAgregatorControl());
            add("BuildingCategory", new BuildingCategoryControl());
            add("BuildingInfo", new BuildingInfoControl());
            add("CampaignDialog", new CampaignDialogControl());
            add("CampaignGlobalMap", new CampaignGlobalMapControl());
            add("CampaignLocalMap", new CampaignLocalMapControl());
            add("CampaignPointInfo", new CampaignPointInfoControl());
            add("CastleRespect", new CastleRespectControl());
            add("CastleRespectPremiumItems", new CastleRespectPremiumItemsControl());
            add("ChangeAccaunt", new ChangeAccountControl());
            add("ChangeClanName", new ChangeClanNameControl());
            add("ChangeName", new ChangeNameControl());
            add("Chat", new ChatControl());
            add("Chest", new ChestControl());
            add("CityArmy", new CityArmyControl());
            add("CityInfoCategory", new CityInfoCategoryControl());
            add("CityInfo1", new CityInfoControl());
            add("Rooms", new CityRoomControl());
            add("ClanAlliesAttacks", new ClanAlliesAttacks());
            add("CategoryClan", new ClanCategoryControl());
            add("ClanAttacks", new ClanClanAttacks());
            add("ClanAttacksOnClanhall", new ClanClanhallAttacks());
            add("ClanClanHallPositions", new ClanClanhallsPositions());
            add("ClanCreate", new ClanCreateControl());
            add("ClanAttacksOnClan", new ClanEnemiesAttacks());
            add("ClanHallArmy", new ClanHallArmyControl());
            add("ClanHallBonuses", new ClanHallBonusesControl());
            add("ClanHall", new ClanHallControl());
            add("ClanHallDescription", new ClanHallDescriptionControl());
            add("ClanHelp", new ClanHelpControl());
            add("ClanHelpRes", new ClanHelpResControl());
            add("ClanInfo", new ClanInfoControl());
            add("ClanInviteList", new ClanInviteListControl());
            add("ClanJoin", new ClanJoinControl());
            add("ClanJoinSucccessful", new ClanJoinSuccessfulControl());
            add("ClanList", new ClanListControl());
            add("ClanMe", new ClanMeControl());
            add("ClanNews", new ClanNewsControl());
            add("ClanRating", new ClanRatingControl());
            add("ClanSciences", new ClanScienceControl());
            add("ClanStatistics", new ClanStatisticsControl());
            add("Constructor", new ConstructorControl());
            add("FoundCity", new CreateCityFromInterfaceControl());
            add("DailyBonus", new DailyBonusControl());
            add("DeliveryReport", new DeliveryReportControl());
            add("DestroyBuilding", new DestroyBuildingControl());
            add("Correspond", new DialogControl());
            add("EnterCityNameWindow", new EnterCityNameWindowControl());
            add("EnterCoordinatesWindow", new EnterCoordinateControl());
            add("EnterNameWindow", new EnterNameControl());
            add("EnterNameWindowPartner", new EnterNamePartnerControl());
            add("EnterPassword", new EnterPasswordControl());
            add("ErrorReport", new ErrorReportControl());
            add("ExitWindow", new ExitControl());
            add("ExplicationBigWindow", new ExplicationBigControl());
            add("ExplicationSmallWindow", new ExplicationSmallControl());
            add("FAQ", new FAQControl());
            add("FAQmini", new FAQMiniControl());
            add("FieldArmy", new FieldArmyControl());
            add("Field", new FieldControl());
            add("GiveResToClan", new GiveResToClanControl());
            add("Hospital", new HospitalControl());
            add("ListOfClan", new ListOfClanControl());
            add("Loupe", new LoupeControl());
            add("Loupe1", new LoupeFreeTileControl());
            add("Loupe2", new LoupeMyNotCurrentCityControl());
            add("Loupe3", new LoupeMyCurrentCityControl());
            add("Loupe46713", new LoupeEnemyCityControl());
            add("Loupe5", new LoupeClanCityControl());
            add("Loupe6", new LoupeFieldControl());
            add("Loupe7", new LoupeClanHallControl());
            add("Loupe8", new LoupeClanHallControlMy());
            add("Loupe9", new LoupePrestolControl());
            add("Loupe10", new LoupeMonsterCityControl());
            add("Loupe11", new LoupeMyCampControl());
            add("MarkerName", new MarkerNameControl());
            add("Market", new MarketControl());
            add("MarketLotInfo", new MarketLotInfoControl());
            add("MarketLotInfoMy", new MarketMyLotInfoControl());
            add("MarketMyLots", new MarketMyLotsControl());
            add("MarketReport", new MarketReportControl());
            add("MarketSend", new MarketSellControl());
            add("Marks", new MarksControl());
            add("MinistryAppoint", new MinistryAppointControl());
            add("MinistryBuild", new MinistryBuildControl());
            add("Ministry", new MinistryControl());
            add("Notification", new NotificationControl());
            add("Premium", new PremiumControl());
            add("ProgressAgregator", new ProgressAgregatorControl());
            add("PromoNotification", new PromoNotificationControl());
            add("ClanPublicPurse", new PublicPurseControl());
            add("PublicPurseGive", new PublicPurseGiveControl());
            add("PublicPurseRequest", new PublicPurseRequestControl());
            add("PublicPurseStatistics", new PublicPurseStatisticsControl());
            add("QuestComplete", new QuestCompleteControl());
            add("Quests", new QuestControl());
            add("QuestRegularReward", new QuestRegularRewardControl());
            add("QuestTakeReward", new QuestTakeRewardControl());
            add("QuestWindow", new QuestWindowControl());
            add("RatingCategory", new RatingCategoryControl());
            add("Rating", new RatingControl());
            add("Reinforces", new ReinforceControl());
            add("ReinforcesDetail", new ReinforceDetailControl());
            add("ReportReinforce", new ReinforceReportControl());
            add("CampaignReport", new ReportCampaignControl());
            add("Report", new ReportControl());
            add("ReportExplication", new ReportExplicationControl());
            add("ReportReconnoitre", new ReportReconnoitreControl());
            add("Reports", new ReportsControl());
            add("ResourceInterface", new ResourceIntarfaceControl());
            add("Resources", new ResourcesControl());
            add("RoomInfo", new RoomInfoControl());
            add("SalePack", new SalePackControl());
            add("SalePackCrystal", new SalePackCrystalControl());
            add("ScienceWindow", new ScienceControl());
            add("SearchWindow", new SearchCoordsControl());
            add("SendArmyChooseBuffs", new SendArmyBuffsControl());
            add("SendArmyAttack", new SendArmyFinalControl());
            add("SendArmyAttackType", new SendArmyTypeControl());
            add("SendArmyChooseUnits", new SendArmyUnitsControl());
            add("SendError", new SendErrorControl());
            add("SendMessage", new SendMessageControl());
            add("SendRes", new SendResourcesControl());
            add("Settings", new SettingsControl());
            add("ShopWindow", new ShopControl());
            add("Teleport", new TeleportControl());
            add("UnitBuy", new TroopShopControl());
            add("UnitBuyQueue", new UnitBuyQueueControl());
            add("UnitInfo", new UnitInfoControl());
            add("UnitUpgrade", new UnitUpgradeControl());
            add("BonusSlider", new UserBonusControl());
            add("UserProfile2", new UserProfileCityControl());
            add("UserProfile1", new UserProfileControl());
            add("ViewportBottom", new ViewPortBottom());
            add("ViewportCoord", new ViewPortCoordinates());
            add("ViewportMapLeftTop", new ViewPortMapLeftTop());
            add("ViewportRight", new ViewPortRight());
            add("ViewportTop", new ViewPortTop());

            // the HUD of the normal state (ControlHelper.showNormalState, showMapViewPort, isAnyVisibleControlExceptViewPorts)
            noneBlurControls.Clear();
            // The indexer throws KeyNotFoundException if one of these names was not added above,
            // so renaming a key means changing it here too. Because the list is cleared first, a
            // second loadUI call rebuilds it rather than appending duplicates, though that call
            // also replaces every control with a new instance.
            foreach (String name in new String[] { "ViewportLeftTop", "ViewportTop", "ViewportRight", "ViewportBottom", "ViewportCoord",
                                                   "ViewportMapLeftTop", "ProgressAgregator", "Chat", "BonusSlider", "AssistantBigWindow" })
                noneBlurControls.Add(namedControls[name]);
        }

        /// <summary>
        /// Indexer assignment replaces an earlier control under the same name instead of throwing.
        /// </summary>
        private void add(String name, Control control)
        {
            namedControls[name] = control;
        }

        /// <summary>
        /// An unknown name, or any name before loadUI has run, yields null, so callers have to
        /// check.
        /// </summary>
        public Control getNamedControl(String name)
        {
            Control control;
            namedControls.TryGetValue(name, out control);
            return control;
        }

        // a window or shared part: the child of "UI Root" with that name
        public GameObject getNamedGO(String name)
        {
            // GameObject.Find returns only an active object, and without one named "UI Root" the
            // .transform access throws NullReferenceException; Transform.Find then searches direct
            // children only, inactive ones included.
            Transform child = GameObject.Find("UI Root").transform.Find(name);
            return child != null ? child.gameObject : null;
        }

        // the nearest descendant of parent with that name (children first, then their children ...)
        public static GameObject getControlChildByName(GameObject parent, String name)
        {
            // A null parent yields null instead of throwing.
            if (parent == null)
                return null;
            Queue<Transform> queue = new Queue<Transform>();
            queue.Enqueue(parent.transform);
            while (queue.Count > 0)
            {
                // Enumerating a Transform visits its direct children in order, so the search is
                // breadth-first: with parent > A > Label and parent > Label, the direct child
                // Label is returned before the one under A.
                foreach (Transform child in queue.Dequeue())
                {
                    if (child.name == name)
                        return child.gameObject;
                    queue.Enqueue(child);
                }
            }
            // The loop compares whole names only, so a path such as "Panel/Label" never matches
            // there; Transform.Find resolves such a path relative to parent.
            Transform made = parent.transform.Find(name);
            return made != null ? made.gameObject : null;
        }

        public static void setOnClick(GameObject go, IClick click)
        {
            // An existing ButtonClick is reused, so repeated calls do not stack a second component
            // on the object.
            ButtonClick button = go.GetComponent<ButtonClick>();
            if (button == null)
                button = go.AddComponent<ButtonClick>();
            button.setOnClick(click);
        }

        public static void setControlImage(GameObject go, String imageName)
        {
            // Without a UISprite on the object itself, nothing changes; children are not searched.
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null)
                sprite.spriteName = imageName;
        }

        // the button's sprites for its states (normal, hover, pressed, disabled); it shows the normal one
        public static void setButtonImages(GameObject go, String normal, String hover, String pressed, String disabled)
        {
            // Without a UIImageButton only the displayed sprite changes and the state sprites are
            // left as they were.
            UIImageButton button = go.GetComponent<UIImageButton>();
            if (button != null)
            {
                button.normalSprite = normal;
                button.hoverSprite = hover;
                button.pressedSprite = pressed;
            }
            setControlImage(go, normal);
        }

        public static void setControlGray(GameObject go)
        {
            setControlGray(go, false);
        }

        // tints the object's sprite gray, with withChildren the sprites under it too
        public static void setControlGray(GameObject go, bool withChildren)
        {
            setSpritesColor(go, GRAY, withChildren);
        }

        // undoes setControlGray, for the object and everything under it
        public static void setControlColored(GameObject go)
        {
            setSpritesColor(go, Color.white, true);
        }

        /// <summary>
        /// Locking grays the object and all its sprites; unlocking makes every one of them white
        /// again, including sprites that were never grayed.
        /// </summary>
        public static void setLockControlGray(GameObject go, bool locked)
        {
            if (locked)
                setControlGray(go, true);
            else
                setControlColored(go);
        }

        private static void setSpritesColor(GameObject go, Color color, bool withChildren)
        {
            // The list makes sure each sprite is recolored once.
            List<UISprite> sprites = new List<UISprite>();
            UISprite own = go.GetComponent<UISprite>();
            if (own != null)
                sprites.Add(own);
            if (withChildren)
                foreach (UISprite sprite in go.GetComponentsInChildren<UISprite>(true))
                    if (!sprites.Contains(sprite))
                        sprites.Add(sprite);
            foreach (UISprite sprite in sprites)
                sprite.color = new Color(color.r, color.g, color.b, sprite.color.a);
        }
    }
}
