/*
 * Static helpers that drive the game's interface through two shared registries: ControlCollection,
 * which maps string names to controls and game objects, and the global fields in GameState. Most
 * methods look up a control by name, cast it to its concrete type, and call show, hide or update
 * on it. Layout changes and one animation are deferred through coroutines started on
 * API.mainThread. Resource grids are built by cloning template objects into a horizontally centred
 * row; per-building, per-room and per-unit builders then fill labels that were renamed by item id.
 * Control blocking keeps a list of keys in GameState whose meaning flips with
 * allControlsUnblocked.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
    /// <summary>
    /// Has no instance state: every member is static, and all shared data lives in GameState and
    /// ControlCollection.
    /// </summary>
    public class ControlHelper
    {
        /// <summary>
        /// Passed as the first argument to Log.d so this class's debug entries can be told apart.
        /// </summary>
        private const String Tag = "ControlHelper";

        public static void closeAllClansWnd()
        {
            Log.d(Tag, "closeAllClansWnd");
        }

        // Показать начальное состояние города.
        public static void showNormalState()
        {
            // While GameState.isJustLogin is set, this returns before starting the coroutine, so
            // no indicators or viewports change.
            if (GameState.isJustLogin) { return; }
            Log.d(Tag, "showNormalState");
            // The layout work runs in a coroutine, so this call returns before anything on screen
            // changes.
            API.mainThread.StartCoroutine(showNormalStateXXX());
        }

        /// <summary>
        /// Chooses the layout from GameState. When currentState is 4, it uses the map viewports and
        /// map indicators. Otherwise it refreshes the building and arrow indicators, then hides the
        /// city viewports when gameMode is 1 and shows them in any other mode.
        /// </summary>
        private static IEnumerator showNormalStateXXX()
        {
            // Yielding a plain value makes Unity resume the coroutine on the next frame, so state
            // set by the caller in the same frame is read before the branch is chosen.
            yield return true;
            if (GameState.currentState == 4){
                showMapViewPort();
                IndicatorCollection.showAndUpdateAllMapIndicators();
            }
            else
            {
                IndicatorCollection.showAndUpdateAllBuildingIndicators();
                IndicatorCollection.showAndUpdateAllArrowIndicators();
                if (GameState.gameMode == 1)
                {
                    // In game mode 1 the building and arrow indicators stay refreshed, but the
                    // seven city viewport controls are hidden.
                    hideViewPort();	
                }
                else{ 
                    showViewPort (); 
                }
            }
        }

        // Окно общей справки.
        public static void openExplicationWindow(String title, String button1Text, String button2Text, int style)
        {
            Log.d(Tag, "openExplicationWindow");
        }

        // Показать все элементы интерфейса.
        public static void showViewPort()
        {
            // Shows seven registered controls: left-top, top, right and bottom viewports, the
            // progress aggregator, chat and the bonus slider. The coordinate and map-left-top
            // panels are left in whatever state they already had.
            ViewPortTopLeft top = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
            top.show();

            ViewPortTop vpt = (ViewPortTop)ControlCollection.getInstance().getNamedControl("ViewportTop");
            vpt.show();

            ViewPortRight vpr = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
            vpr.show();

            ViewPortBottom vpb = (ViewPortBottom)ControlCollection.getInstance().getNamedControl("ViewportBottom");
			vpb.show();

            ProgressAgregatorControl pac = (ProgressAgregatorControl)ControlCollection.getInstance().getNamedControl("ProgressAgregator");
            pac.show();

            ChatControl cc = (ChatControl)ControlCollection.getInstance().getNamedControl("Chat");
            // Chat.show takes an argument; -1 is the same value showMapViewPort passes.
            cc.show(-1);

            UserBonusControl ubonusc = (UserBonusControl)ControlCollection.getInstance().getNamedControl("BonusSlider");
            ubonusc.show();
        }

        // Скрыть все элементы интерфейса.
        public static void hideViewPort()
        {
            // Hides exactly the seven controls that showViewPort shows, in the same order, so the
            // two calls mirror each other.
            ViewPortTopLeft top= (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
            top.hide();

            ViewPortTop vpt = (ViewPortTop)ControlCollection.getInstance().getNamedControl("ViewportTop");
            vpt.hide();

            ViewPortRight vpr = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
            vpr.hide();

            ViewPortBottom vpb = (ViewPortBottom)ControlCollection.getInstance().getNamedControl("ViewportBottom");
            vpb.hide();

            ProgressAgregatorControl pac = (ProgressAgregatorControl)ControlCollection.getInstance().getNamedControl("ProgressAgregator");
            pac.hide();

            ChatControl cc = (ChatControl)ControlCollection.getInstance().getNamedControl("Chat");
            cc.hide();

            UserBonusControl ubonusc = (UserBonusControl)ControlCollection.getInstance().getNamedControl("BonusSlider");
            ubonusc.hide();
        }

        // Показать интерфейс карты.
        public static void showMapViewPort()
        {
            // Switches to the map layout: the left-top and top panels are hidden, and bottom,
            // progress aggregator, chat, right, coordinate and map-left-top are shown. The bonus
            // slider is not touched here.
            ViewPortTopLeft top = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");
            top.hide();

            ViewPortTop vpt = (ViewPortTop)ControlCollection.getInstance().getNamedControl("ViewportTop");
            vpt.hide();

            ViewPortBottom vpb = (ViewPortBottom)ControlCollection.getInstance().getNamedControl("ViewportBottom");
            vpb.show();

            ProgressAgregatorControl pac = (ProgressAgregatorControl)ControlCollection.getInstance().getNamedControl("ProgressAgregator");
            pac.show();

            ChatControl cc = (ChatControl)ControlCollection.getInstance().getNamedControl("Chat");
            cc.show(-1);

            ViewPortRight vpr = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
            vpr.show();

            ViewPortCoordinates vpc = (ViewPortCoordinates)ControlCollection.getInstance().getNamedControl("ViewportCoord");
            vpc.show();

            ViewPortMapLeftTop vplt = (ViewPortMapLeftTop)ControlCollection.getInstance().getNamedControl("ViewportMapLeftTop");
            vplt.show();
        }

        // Скрыть интефейс карты.
        public static void hideMapViewPort()
        {
            // Hides the six controls that showMapViewPort shows. It does not re-show the left-top
            // and top panels, which showViewPort or showNormalState must restore.
            ViewPortRight vpr = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
            vpr.hide();

            ViewPortCoordinates vpc = (ViewPortCoordinates)ControlCollection.getInstance().getNamedControl("ViewportCoord");
            vpc.hide();

            ViewPortMapLeftTop vplt = (ViewPortMapLeftTop)ControlCollection.getInstance().getNamedControl("ViewportMapLeftTop");
            vplt.hide();

            ViewPortBottom vpb = (ViewPortBottom)ControlCollection.getInstance().getNamedControl("ViewportBottom");
            vpb.hide();

            ProgressAgregatorControl pac = (ProgressAgregatorControl)ControlCollection.getInstance().getNamedControl("ProgressAgregator");
            pac.hide();

            ChatControl cc = (ChatControl)ControlCollection.getInstance().getNamedControl("Chat");
            cc.hide();
        }

        // Отобразить окно "Улучшение юнитов"
        public static void openTroopUpgradeWindow()
        {
            // Clearing every registered control and all indicator groups first leaves the upgrade
            // window as the only visible control.
            ControlHelper.hideAllControls();
            UnitUpgradeControl upgrade = (UnitUpgradeControl)ControlCollection.getInstance().getNamedControl("UnitUpgrade");
            upgrade.show();
        }

        // Отобразить окно "Управление городским гарнизоном"
        public static void openCityTroopWindow()
        {
            // Same pattern as openTroopUpgradeWindow, targeting the control registered as
            // "CityArmy".
            ControlHelper.hideAllControls();
            CityArmyControl upgrade = (CityArmyControl)ControlCollection.getInstance().getNamedControl("CityArmy");
            upgrade.show();
        }

        // Скрыть все элементы интерфейса.
        public static void hideAllControls()
        {
            // Hides every registered control, including the viewports, then the building, map and
            // arrow indicator groups.
            foreach (Control control in ControlCollection.getInstance().NamedControls.Values)
            {
                control.hide();
            }
            IndicatorCollection.hideAllBuildingIndicators();
            IndicatorCollection.hideAllMapIndicators();
            IndicatorCollection.hideAllArrowIndicators();
        }

        // Скрыть все элементы интерфейса не анимированные
        public static void hideNotAnimatedControls()
        {
            foreach (Control control in ControlCollection.getInstance().NamedControls.Values)
            {
                // Only the immediate base type is compared. A control that derives from
                // AnimatedControlWithHeader through another class is therefore still hidden.
                // Unlike hideAllControls, this leaves indicators untouched.
                if (control.GetType().BaseType != typeof(AnimatedControlWithHeader))
                {
                    control.hide();
                }
            }
        }

        // Скрыть все элементы интерфейса кроме указанного.
        public static void hideAllControlsExcept(String controlName)
        {
            foreach (Control control in ControlCollection.getInstance().NamedControls.Values)
            {
                // Compares controlName with the name of the game object returned by getControl().
                // If no control matches, every registered control is hidden.
                if (control.getControl().name != controlName)
                {
                    control.hide();
                }
            }
        }

        // Обновить координаты.
        public static void updateCoordinates()
        {
            // Asks the coordinate panel to refresh its displayed values.
            ViewPortCoordinates vpc = (ViewPortCoordinates)ControlCollection.getInstance().getNamedControl("ViewportCoord");
            vpc.update();
        }

        // Показать конструктор / редактор внутреннего состояния здания.
        // building - Редактируемое здание.
        public static void showConstructor(ObjectPosition building)
        {
            // The constructor is connected to the passed building, but the tile overlay is
            // computed from GameState.flagObjectMoving. That object must be set before this call,
            // because its fields are read unconditionally.
            ConstructorControl constructor = (ConstructorControl)ControlCollection.getInstance().getNamedControl("Constructor");
            constructor.connect(building);

            // Each call replaces buildingTiles with a new list, so markers from an earlier
            // placement are discarded rather than accumulated.
            GameState.buildingTiles = new List<ObjectPosition>();
            List<Tile> myBuildingTiles = CommonHelper.getObjectTiles(GameState.flagObjectMoving);            
            // Collects the tiles within radius 1 of the moving object; myBuildingTiles holds the
            // object's own footprint for the membership tests below.
            var tilesInRadius = CommonHelper.getObjectTilesInRadius(GameState.flagObjectMoving, 1);
            if (tilesInRadius != null && tilesInRadius.Count > 0)
            {
                foreach (Tile tile in tilesInRadius)
                {
                    ObjectPosition obj = null;
                    // A tile is marked red in three cases. The first is a tile outside the
                    // footprint that cannot be built on and has a settled object. The second is a
                    // footprint tile that cannot be built on. The third is a footprint tile whose
                    // locationNum differs from the locationType in buildingInfo at the object's
                    // current buildingLevel. Example: a footprint tile with canBuild true,
                    // locationNum 2 and a required type of 1 is red. A neighbour with canBuild
                    // false and no settled object is green.
                    if ((!myBuildingTiles.Contains(tile) && !tile.canBuild 
                        && tile.settledObject.Any())
                        || (myBuildingTiles.Contains(tile) && !tile.canBuild) || (myBuildingTiles.Contains(tile) && tile.locationNum != GameState.flagObjectMoving.baseObject.buildingInfo[GameState.flagObjectMoving.buildingLevel].locationType))
                        {
                            // Each marker copies z, grid binding and startingObject from the
                            // moving object, so it sits on the same layer and grid as the object
                            // being placed.
                            obj = new ObjectPosition(IDrawableObjectCollection.getMapObjectFromImage("tile_red.png"),
                                             new Vector3(tile.positionX, tile.positionY),
                                             GameState.flagObjectMoving.z,
                                             GameState.flagObjectMoving.isBindedToGrid,
                                             GameState.flagObjectMoving.startingObject, true);
                        }
                    else
                        {
                            obj = new ObjectPosition(IDrawableObjectCollection.getMapObjectFromImage("tile_green.png"),
                                             new Vector3(tile.positionX, tile.positionY),
                                             GameState.flagObjectMoving.z,
                                             GameState.flagObjectMoving.isBindedToGrid,
                                             GameState.flagObjectMoving.startingObject, true);
                        }
                        // Both red and green markers are flagged as moving and appended, so
                        // buildingTiles ends with one marker per tile in the radius.
                        obj.isMoving = true;
                        GameState.buildingTiles.Add(obj);
                        
                }
            }
        }

        // Показать панель-лупу.
        // cityId - Id города, над которым трансформирована лупа.
        // tile - Позиция ресурса, над которым трансформирована лупа.
        public static void openLoupeWindow(int cityId, Vector3 tile, int type)
        {
            // GameState.targetCity and targetUser are switched only when cityId belongs to the
            // current user. For any other id, the previous targets stay as they were.
            if (GameState.currentUser.cityList.ContainsKey(cityId))
            {
                GameState.targetCity = GameState.currentUser.cityList[cityId];
                GameState.targetUser = GameState.currentUser;
            }

            // The premium-items request is sent for every type, including type 0, which returns
            // right afterwards.
            PostHelper.getUserPremiumItems(GameState.currentUser.id);
			// Maps type to a named loupe control: 1 to Loupe1, 2 to Loupe2, 3 to Loupe3, 4 to
			// Loupe46713, 5 to Loupe5, 6 to Loupe6, 7 to Loupe7 and 8 to Loupe8. Type 0 and any
			// unlisted value show nothing.
			switch (type)
            {
                case 0:
                    return;
                case 4:
                    LoupeEnemyCityControl lecc = (LoupeEnemyCityControl)ControlCollection.getInstance().getNamedControl("Loupe46713");
                    lecc.show(cityId, tile);
                    break;
    
                case 2:

                    LoupeMyNotCurrentCityControl lmncc = (LoupeMyNotCurrentCityControl)ControlCollection.getInstance().getNamedControl("Loupe2");
                    lmncc.show(cityId, tile);
                    break;

                case 3:

                    LoupeMyCurrentCityControl lmcc = (LoupeMyCurrentCityControl)ControlCollection.getInstance().getNamedControl("Loupe3");
                    lmcc.show(cityId, tile);
                    break;

                case 1:

                    LoupeFreeTileControl lftc = (LoupeFreeTileControl)ControlCollection.getInstance().getNamedControl("Loupe1");
                    lftc.show(cityId, tile);
                    break;

                case 7:

                    LoupeClanHallControl ichc = (LoupeClanHallControl)ControlCollection.getInstance().getNamedControl("Loupe7");
                    ichc.show(cityId, tile);
                    break;

                case 8:

                    LoupeClanHallControlMy ichc1 = (LoupeClanHallControlMy)ControlCollection.getInstance().getNamedControl("Loupe8");
                    ichc1.show(cityId, tile);
                    break;

                case 6:
                    // Only type 6 issues an extra field-info request by cityId before its loupe is
                    // shown.
                    PostHelper.getFieldInfoById(cityId);
                    LoupeFieldControl lfc = (LoupeFieldControl)ControlCollection.getInstance().getNamedControl("Loupe6");
                    lfc.show(cityId, tile);
                    break;

                case 5:

                    LoupeClanCityControl lccc = (LoupeClanCityControl)ControlCollection.getInstance().getNamedControl("Loupe5");
                    // This loupe's show takes a third argument, passed as 0.
                    lccc.show(cityId, tile,0);
                    break;

 
            }
        }

        //Update Tree Node
        public static void updateScienceInTree(Science science)
        {
            // Forwards the science object to the window registered as "ScienceWindow" so that it
            // can refresh its tree node.
            ScienceControl cont = (ScienceControl)ControlCollection.getInstance().getNamedControl("ScienceWindow");
            cont.updateScience(science);
        }

        public static void updateScienceLevelInTree(int level)
        {
            // Forwards the level to the same science window so that it can refresh the sciences
            // for that level.
            ScienceControl cont = (ScienceControl)ControlCollection.getInstance().getNamedControl("ScienceWindow");
            cont.updateLevelSciences(level);
        }

        public static void defenceFailPlay()
        {
            // Like showNormalState, the animation starts from a coroutine and so begins a frame
            // after this call.
            API.mainThread.StartCoroutine(defenceFailPlay1());
        }

        private static IEnumerator defenceFailPlay1()
        {
            yield return true;
            GameObject defenceFail = ControlCollection.getInstance().getNamedGO("DefenceFail");
            // The object is activated before playback. With EnableThenPlay and
            // DisableAfterForward, NGUI's ActiveAnimation keeps it enabled during the forward run
            // and deactivates it when that run ends.
            NGUITools.SetActive(defenceFail, true);
            ActiveAnimation.Play(defenceFail.animation, "DefenceFailAnimation", AnimationOrTween.Direction.Forward,AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);
        }

        // Создать грид ресурсов, под любой шаблон и колиество ресурсов.
        public static GameObject createResourceLine(Dictionary<int, int> columns)
        {
            // Clones the "ResourcesLineRes" template once per dictionary key. Each clone's Text
            // child is renamed to the item id and given the mapped count, and the clone gets that
            // item's small picture. The clones are then laid out in a centred row under a new,
            // unparented "ResourcesGrid" object, which the caller receives.
            GameObject reStruct = ControlCollection.getInstance().getNamedGO("ResourcesLineRes");
            GameObject resGrid = new GameObject();
            resGrid.name = "ResourcesGrid";
            GameObject resource = null;
            int i = 0;
            foreach (var item in columns.Keys)
            {
                int itemToSave = item;
                resource = UnityEngine.Object.Instantiate(reStruct) as GameObject;
                GameObject resNeed = ControlCollection.getControlChildByName(resource, "Text");
                // The Text child is renamed to the item id, so each cloned label carries its
                // item's id as its object name.
                resNeed.name = "" + itemToSave;
                resNeed.GetComponent<UILabel>().text = columns[item].ToString();

                ControlCollection.setControlImage(resource, CommonConstants.items.get(itemToSave).Smallpic());       
                if (resource != null)
                {
                    NGUITools.AddChildWithoutInstantiating(resGrid, resource);
                    NGUITools.SetActive(resource, true);
                    // Centres the row around x = 0 with 180 units between columns. The divisor 2f
                    // keeps half steps. Example: 4 entries give 180*(i-1.5), which is -270, -90,
                    // 90 and 270; 3 entries give -180, 0 and 180.
                    Vector2 position = new Vector2(180 * (i - (columns.Count - 1) / 2f), 0);
                    resource.transform.localPosition = position;
                    i++;
                }
            }
            return resGrid;
        }

        /// <summary>
        /// Builds a gem row. The text template goes one slot left of the first column, at
        /// 180*(-1-(Count-1)/2). Ids 1 to 5 become resource columns with images from Gem.gems, 2008
        /// becomes a column with its item picture, and 2007 becomes the time template. Example: [1,
        /// 2, 2007] places the text at -360, the gems at -180 and 0, and the time at 180.
        /// </summary>
        public static GameObject createGemGrid(List<int> columns)
        {
            GameObject resLabel = ControlCollection.getInstance().getNamedGO("ResourcesGridText");
            GameObject reStruct = ControlCollection.getInstance().getNamedGO("ResourcesGridResource");
            GameObject resTime = ControlCollection.getInstance().getNamedGO("ResourcesGridTime");
            GameObject resGrid = new GameObject();
            resGrid.name = "resourceGrid";
            GameObject resource = null;

            resource = UnityEngine.Object.Instantiate(resLabel) as GameObject;
            if (resource != null)
            {
                NGUITools.AddChildWithoutInstantiating(resGrid, resource);
                NGUITools.SetActive(resource, true);
                Vector2 position = new Vector2(180 * (-1 - (columns.Count - 1) / 2f), 0);
                resource.transform.localPosition = position;
            }

            for (int i = 0; i < columns.Count; i++)
            {
                int resourceId = columns[i];
                switch (resourceId)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        resource = UnityEngine.Object.Instantiate(reStruct) as GameObject;
                        // setResourceColumn renames the clone's labels to "<id>Need" and
                        // "<id>Have" so that they can be found by id later.
                        setResourceColumn(resource, resourceId, Gem.gems[resourceId].image);
                        break;
                    case 2008:
                        resource = UnityEngine.Object.Instantiate(reStruct) as GameObject;
                        setResourceColumn(resource, resourceId, CommonConstants.items.get(resourceId).Smallpic());
                        break;
                    case 2007:
                        resource = UnityEngine.Object.Instantiate(resTime) as GameObject;
                        break;
                    default:
                        // An unlisted id still takes its slot index i. Later columns keep their
                        // positions and a gap is left at that slot.
                        resource = null;
                        break;
                }
                if (resource != null)
                {
                    NGUITools.AddChildWithoutInstantiating(resGrid, resource);
                    NGUITools.SetActive(resource, true);
                    Vector2 position = new Vector2(180 * (i - (columns.Count - 1) / 2f), 0);
                    resource.transform.localPosition = position;
                }
            }
            return resGrid;
        }

        // Создать грид ресурсов, под любой шаблон и колиество ресурсов.
        // columns - Список ресурсов и параметров для отображения.
        public static GameObject createResourceGrid(List<int> columns)
        {
            // Clones one template per id: 1 gives the text label, 9 the count label, 2002 to 2006
            // and 2008 resource columns, and 2007 the time label. Every id keeps slot i, and an
            // unlisted id leaves an empty slot. The returned root "ResourcesGrid" object has no
            // parent.
            GameObject resLabel = ControlCollection.getInstance().getNamedGO("ResourcesGridText");
            GameObject reStruct = ControlCollection.getInstance().getNamedGO("ResourcesGridResource");
            GameObject resTime = ControlCollection.getInstance().getNamedGO("ResourcesGridTime");
            GameObject reTitle = ControlCollection.getInstance().getNamedGO("ResourcesGridCount");
            GameObject resGrid = new GameObject();
            resGrid.name = "ResourcesGrid";
            GameObject resource = null;

            for (int i = 0; i < columns.Count; i++)
            {
                int resourceId = columns[i];
                switch (resourceId)
                {
                    case 1:
                        resource = UnityEngine.Object.Instantiate(resLabel) as GameObject;
                        break;
                    case 9:
                        resource = UnityEngine.Object.Instantiate(reTitle) as GameObject;
                        break;
                    case 2002:
                    case 2003:
                    case 2004:
                    case 2005:
                    case 2006:
					case 2008:
                        resource = UnityEngine.Object.Instantiate(reStruct) as GameObject;
                        setResourceColumn(resource, resourceId, CommonConstants.items.get(resourceId).Smallpic());
                        break;
                    case 2007:
                        resource = UnityEngine.Object.Instantiate(resTime) as GameObject;
                        break;
                    default:
                        resource = null;
                        break;
                }
                if (resource != null)
                {
                    NGUITools.AddChildWithoutInstantiating(resGrid, resource);
                    NGUITools.SetActive(resource, true);
                    // Example: [1, 2002, 2004, 2007, 9] gives Count 5, so the x positions are
                    // -360, -180, 0, 180 and 360.
                    Vector2 position = new Vector2(180 * (i - (columns.Count - 1) / 2f), 0);
                    resource.transform.localPosition = position;
                }
            }
            return resGrid;
        }

        // Создать грид ресурсов для отображения в информационном окне для конкретного здания.
        // building - Информация о здании.
        public static GameObject createResourceGridForBuilding(BuildingInfo building)
        {
            // Builds the ordinary, non-clan grid.
            return createResourceGridForBuilding(building, false);
        }

        // Создать грид ресурсов для отображения в информационном окне для конкретного здания.
        // building - Информация о здании.
        // clan - Сетка клана или нет?
        public static GameObject createResourceGridForBuilding(BuildingInfo building, bool clan)
        {
            // The column list always starts with 1 and ends with 2007. Between them come those of
            // the six ids whose cost is positive, in array order, and 9 is appended after 2007
            // when a count limit applies. Example: costs 2002:100, 2004:0 and 2006:50 give [1,
            // 2002, 2006, 2007]; 2004 is dropped because its cost is 0.
            int[] iterNum = { 2002, 2003, 2004, 2005, 2006, 2008 };
            List<int> resCount = new List<int>();
            resCount.Add(1);
            Dictionary<int, int> costs = new Dictionary<int, int>();
            foreach (int resourceId in iterNum)
            {
                int cost = 0;
                // The cost map is keyed by item objects, so each id is converted first. A missing
                // item leaves cost at 0 and have false, and that id gets no column.
                bool have = building.cost.TryGetValue(CommonConstants.items.get(resourceId), out cost);
                if (have && cost > 0)
                {
                    costs[resourceId] = cost;
                    resCount.Add(resourceId);
                }
            }
            resCount.Add(2007);

            //count number
            int restrictionCount = CommonHelper.getBuildingRestrictionCount(building.buildingType);
            // Resource buildings are counted by the city-wide helper and all others by building
            // type; the result is used only in the count label.
            int count;
            if (CommonHelper.isResourceBuilding(building))
            {
                count = CommonHelper.getResourceBuildingCountForCity();
            }
            else
            {
                count = CommonHelper.getCountCityBuildingByType(building.buildingType);
            }
            // Restriction values 1 and -1 both mean no count column is added; any other value adds
            // column 9.
            if (restrictionCount != 1 && restrictionCount != -1)
            {
                resCount.Add(9);
            }

            GameObject resourceGrid = createResourceGrid(resCount);

            foreach (int resourceId in costs.Keys.ToArray())
            {
                // These lookups rely on the names set by setResourceColumn, so every id in costs
                // must have gone through that method inside createResourceGrid.
                UILabel labelHave = ControlCollection.getControlChildByName(resourceGrid, resourceId + "Have").GetComponent<UILabel>();
                UILabel labelNeed = ControlCollection.getControlChildByName(resourceGrid, resourceId + "Need").GetComponent<UILabel>();

                CommonConstants.Items resource = CommonConstants.items.get(resourceId);
                // The stock defaults to the current city. In clan mode the listed ids are instead
                // read from the user's clan hall store.
                int have = GameState.currentCity.getStoredResource(resource);

                if (clan)
                {
                    if (resource.Equals(CommonConstants.items[2006]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2006]);
                    if (resource.Equals(CommonConstants.items[2005]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2005]);
                    if (resource.Equals(CommonConstants.items[2004]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2004]);
                    if (resource.Equals(CommonConstants.items[2008]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2008]);
                    if (resource.Equals(CommonConstants.items[2001]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2001]);
                    if (resource.Equals(CommonConstants.items[2003]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2003]);
                    if (resource.Equals(CommonConstants.items[2002]))
                        have = GameState.currentUser.clanHall.store.get(CommonConstants.items[2002]);
                }
                int need = costs[resourceId];

                // The need label turns red only when need is strictly greater than have. Example:
                // need 100 and have 99 is red; have 100 is white.
                if (need > have)
                {
                    labelNeed.color = CommonHelper.convertColor(255.0f, 0, 0);
                }
                else
                {
                    labelNeed.color = CommonHelper.convertColor(255.0f, 255.0f, 255.0f);
                }
                labelHave.text = have.ToString();
                labelNeed.text = need.ToString();
            }

            UILabel labelTime = ControlCollection.getControlChildByName(resourceGrid, "Time").GetComponent<UILabel>();
            if (restrictionCount != 1 && restrictionCount != -1)
            {
                UILabel labelCount = ControlCollection.getControlChildByName(resourceGrid, "Count").GetComponent<UILabel>();
                // Example: 3 buildings against a limit of 5 shows "3 / 5".
                labelCount.text = count + " / " + restrictionCount;
            }

            //change for clan
            if (clan)
                labelTime.text = CommonHelper.getOutputDuration((int)building.productivityAmount * 60);
            else
                labelTime.text = CommonHelper.getOutputDuration(building.getBuildingTime());
            return resourceGrid;
        }

        // Создать грид ресурсов для отображения в информационном окне для конкретного помещения.
        // room - Информация о помещении.
        public static GameObject createResourceGridForRoom(Room room)
        {
            // Follows the same column and colouring rules as the building grid, with no clan mode
            // and no count column. The time label is filled from room.getRoomTime().
            int[] iterNum = { 2002, 2003, 2004, 2005, 2006, 2008 };
            List<int> resCount = new List<int>();
            resCount.Add(1);
            Dictionary<int, int> costs = new Dictionary<int, int>();
            foreach (int resourceId in iterNum)
            {
                int cost = 0;
                bool have = room.cost.TryGetValue(CommonConstants.items.get(resourceId), out cost);
                if (have && cost > 0)
                {
                    costs[resourceId] = cost;
                    resCount.Add(resourceId);
                }
            }
            resCount.Add(2007);
            GameObject resourceGrid = createResourceGrid(resCount);

            foreach (int resourceId in costs.Keys.ToArray())
            {
                UILabel labelHave = ControlCollection.getControlChildByName(resourceGrid, resourceId + "Have").GetComponent<UILabel>();
                UILabel labelNeed = ControlCollection.getControlChildByName(resourceGrid, resourceId + "Need").GetComponent<UILabel>();

                CommonConstants.Items resource = CommonConstants.items.get(resourceId);
                int have = GameState.currentCity.getStoredResource(resource);
                int need = costs[resourceId];

                if (need > have)
                {
                    labelNeed.color = CommonHelper.convertColor(255.0f, 0, 0);
                }
                else
                {
                    labelNeed.color = CommonHelper.convertColor(255.0f, 255.0f, 255.0f);
                }
                labelHave.text = have.ToString();
                labelNeed.text = need.ToString();
            }

            UILabel labelTime = ControlCollection.getControlChildByName(resourceGrid, "Time").GetComponent<UILabel>();
            labelTime.text = CommonHelper.getOutputDuration(room.getRoomTime());
            return resourceGrid;
        }

        // Создать грид ресурсов для отображения в информационном окне для конкретного юнита.
        // troop - Информация о юните.
        public static GameObject createResourceGridForUnit(TroopInfo troop)
        {
            // Follows the same column and colouring rules, reading the unit's Cost map. The 2007
            // time column is added but its label is not filled, so it keeps the template's
            // content.
            int[] iterNum = { 2002, 2003, 2004, 2005, 2006, 2008 };
            List<int> resCount = new List<int>();
            resCount.Add(1);
            Dictionary<int, int> costs = new Dictionary<int, int>();
            foreach (int resourceId in iterNum)
            {
                int cost = 0;
                bool have = troop.Cost.TryGetValue(CommonConstants.items.get(resourceId), out cost);
                if (have && cost > 0)
                {
                    costs[resourceId] = cost;
                    resCount.Add(resourceId);
                }
            }
            resCount.Add(2007);
            GameObject resourceGrid = createResourceGrid(resCount);

            foreach (int resourceId in costs.Keys.ToArray())
            {
                UILabel labelHave = ControlCollection.getControlChildByName(resourceGrid, resourceId + "Have").GetComponent<UILabel>();
                UILabel labelNeed = ControlCollection.getControlChildByName(resourceGrid, resourceId + "Need").GetComponent<UILabel>();

                CommonConstants.Items resource = CommonConstants.items.get(resourceId);
                int have = GameState.currentCity.getStoredResource(resource);
                int need = costs[resourceId];

                if (need > have)
                {
                    labelNeed.color = CommonHelper.convertColor(255.0f, 0, 0);
                }
                else
                {
                    labelNeed.color = CommonHelper.convertColor(255.0f, 255.0f, 255.0f);
                }
                labelHave.text = have.ToString();
                labelNeed.text = need.ToString();
            }
            return resourceGrid;
        }

        // Установить колонку с ресурсами по данным.
        // column - Целевая колонка.
        // resId - Id устанавливаемого ресурса.
        // iconName - Путь к иконке.
        public static void setResourceColumn(GameObject column, int resId, String iconName)
        {
            // Renames the column's Label1 to "<id>Need" and Label2 to "<id>Have", then sets the
            // Sprite image. Example: resId 2003 gives "2003Need" and "2003Have".
            GameObject label1 = ControlCollection.getControlChildByName(column, "Label1");
            GameObject label2 = ControlCollection.getControlChildByName(column, "Label2");
            GameObject image = ControlCollection.getControlChildByName(column, "Sprite");
            label1.name = "" + resId + "Need";
            label2.name = "" + resId + "Have";
            ControlCollection.setControlImage(image, iconName);
        }

        // Установить боевой хидер.
        // header - Таргет хидер.
        // title - Заголовок окна.
        // tabTitles - Режим вкладок, в виде массива заголовков.
        // clickAction - Действия при клике по вкладкам.
        public static void setHeader(GameObject header, String title, String[] tabTitles, IClick[] clicks)
        {
            // The title is written only when it differs from String.Empty, so passing an empty
            // string keeps the header's existing title.
            if (title != String.Empty)
            {
                GameObject titleText = ControlCollection.getControlChildByName(header, "Title");
                titleText.GetComponent<UILabel>().text = title;
            }
            // Tab i+1 receives tabTitles[i] and clicks[i]. clicks must hold at least as many
            // entries as tabTitles, or the indexing throws.
            for (int i = 0; i < tabTitles.Length; i++)
            {
                GameObject tab = ControlCollection.getControlChildByName(header, "Tab" + (i + 1));
                UILabel tabLabel = ControlCollection.getControlChildByName(header, "Tab" + (i + 1) + "Text").GetComponent<UILabel>();
                ControlCollection.setOnClick(tab, clicks[i]);
                tabLabel.text = tabTitles[i];
            }
        }

        // Выбрать вкладку в боевом хидере.
        // header - Таргет хидер.
        // current - Выделенная вкладка.
        public static void selectHeader(GameObject header, int current)
        {
            // The tab count comes from which registered header object was passed: Header2 has 2
            // tabs, Header3 has 3, and Header4 and Header4Respect have 4. Any other header leaves
            // max at 0, so no tab is touched. The value of current is 1-based.
            int max = 0;
            if (header == ControlCollection.getInstance().getNamedGO("Header2"))
            {
                max = 2;
            }
            else if (header == ControlCollection.getInstance().getNamedGO("Header3"))
            {
                max = 3;
            }
            else if (header == ControlCollection.getInstance().getNamedGO("Header4"))
            {
                max = 4;
            }
            else if (header == ControlCollection.getInstance().getNamedGO("Header4Respect"))
            {
                max = 4;
            }
            for (int i = 1; i <= max; i++)
            {
                GameObject tab = ControlCollection.getControlChildByName(header, "Tab" + i);
                UILabel tabLabel = ControlCollection.getControlChildByName(header, "Tab" + i + "Text").GetComponent<UILabel>();
                if (i == current) {
                    // The selected tab's tumbler is set on, and its label becomes white with a
                    // black shadow offset by (0, 2).
                    tab.GetComponent<UITumbler>().setCondition(true);

                    tabLabel.color = CommonHelper.convertColor(255.0f, 255.0f, 255.0f);
                    tabLabel.effectStyle = UILabel.Effect.Shadow;
                    tabLabel.effectColor = CommonHelper.convertColor(0.0f, 0.0f, 0.0f);
                    tabLabel.effectDistance = new Vector2(0f, 2f);
                }
                else
                {
                    // Unselected labels get the dark colour and no effect; their tumblers are not
                    // reset here.
                    tabLabel.color = CommonHelper.convertColor(49.0f, 29.0f, 2.0f);
                    tabLabel.effectStyle = UILabel.Effect.None;
                }
            }
        }

        // Вывести ошибку с кодом.
        // errorCode - Код ошибки.
        public static void showErrorDescriptionWithMessage(int errorCode, string errorMessage)
        {
            // Error code 8 opens the assistant window with the not-enough-crystals text and
            // ignores errorMessage. Its first button opens the bank and its second closes the
            // window. Every other code shows errorMessage in the small explication window with one
            // OK button.
            String text = errorMessage;
            bool gold = false;
            if (errorCode == 8)
            {
                gold = true;
            }

            ExplicationSmallControl window = (ExplicationSmallControl)ControlCollection.getInstance().getNamedControl("ExplicationSmallWindow");
            // free stays true only when every visible registered control is in the middle of an
            // animated hide; it is handed to the OK close handler.
            bool free = true;
            foreach (Control control in ControlCollection.getInstance().namedControls.Values)
            {
                if (control.isVisible() && !control.AnimatedHIdeInAction)
                {
                    free = false;
                    break;
                }
            }
            if (gold)
            {
                AssistantSmallControl cntrl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                cntrl.showTwoButton(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(),
                new IOpenBankClick(null), new ICloseClick(cntrl, false));
            }
            else
            {
                window.showOneButton(text, TextConstants.OK(), new ICloseClick(window, free));
            }
        }

        // Вывести ошибку с кодом.
        // errorCode - Код ошибки.
        public static void showErrorDescription(int errorCode)
        {
            // Code -1 is only logged and shows no window.
            if (errorCode == -1)
            {
                Log.e("ERROR_VERY_BAD_REQUEST! BAD BAD BAD!");
                return;
            }
            // The message is a fixed text with the code in parentheses; for example, code 12 gives
            // "Ошибка (12)!".
            String text = "Ошибка (" + errorCode + ")!";
            bool free = true;
            foreach (Control control in ControlCollection.getInstance().namedControls.Values)
            {
                if (control.isVisible() && !control.AnimatedHIdeInAction)
                {
                    free = false;
                    break;
                }
            }
            ExplicationSmallControl window = (ExplicationSmallControl)ControlCollection.getInstance().getNamedControl("ExplicationSmallWindow");
            window.showOneButton(text, TextConstants.OK(), new ICloseClick(window, free));
        }

        //Показать объяснения, расширеннная версия.
        public static void showExplicationBig(String text)
        {
            // Unlike the error variants, any visible control clears closeAll, including one whose
            // animated hide is in progress.
            bool closeAll = true;
            foreach (Control control in ControlCollection.getInstance().namedControls.Values)
            {
                if (control.isVisible())
                {
                    closeAll = false;
                    break;
                }
            }

            ExplicationBigControl window = (ExplicationBigControl)ControlCollection.getInstance().getNamedControl("ExplicationBigWindow");
            window.showOneButton(text, TextConstants.CLOSE(), new ICloseClick(window, closeAll));
        }

        //Показать объяснения, версия по-меньше
        public static void showExplicationSmall(String text)
        {
            // The small explication window is shown with the text and no buttons.
            ExplicationSmallControl window = (ExplicationSmallControl)ControlCollection.getInstance().getNamedControl("ExplicationSmallWindow");
            window.showNoneButton(text);
        }

        // Прикрепить подсказку с заданным позиционированием к элементу.
        // connectedControl - Таргет для прикрепления.
        // text - Текст подсказки.
        // positionType - Вид позиционирования.
        public static GameObject attachToolTip(GameObject connectedControl, String text, int positionType)
        {
            // A single shared ToolTip object is reused, so each call overwrites the text, the
            // click handler and the position left by the previous call.
            GameObject toolTip = ControlCollection.getInstance().getNamedGO("ToolTip");
            UILabel title = ControlCollection.getControlChildByName(toolTip, "Label").GetComponent<UILabel>();
            title.text = text;
            GameObject border = ControlCollection.getControlChildByName(toolTip, "NullWnd");
            // Clicking the tooltip's NullWnd border hides the tooltip.
            ControlCollection.setOnClick(border, new IHideToolTipClick());

            GameObject arrowLeft = ControlCollection.getControlChildByName(toolTip, "ArrowLeft");
            GameObject arrowRight = ControlCollection.getControlChildByName(toolTip, "ArrowRight");
            GameObject arrowTop = ControlCollection.getControlChildByName(toolTip, "ArrowTop");
            GameObject arrowBot = ControlCollection.getControlChildByName(toolTip, "ArrowBot");
            // All four arrows are switched off first, so at most one remains visible after the
            // switch below.
            NGUITools.SetActive(arrowLeft, false);
            NGUITools.SetActive(arrowRight, false);
            NGUITools.SetActive(arrowTop, false);
            NGUITools.SetActive(arrowBot, false);
            NGUITools.SetActive(toolTip, true);

            // The target must have a UISprite, since its size gives the first offset. The label
            // size plus 28 by 30 gives the tooltip body size.
            Vector2 offset1 = connectedControl.GetComponent<UISprite>().localSize;
            Vector2 offset2 = new Vector2(title.localSize.x + 28, title.localSize.y + 30);

            // The world x and y are copied from the target; the Vector3 built from two values sets
            // z to 0.
            toolTip.transform.position = new Vector3(connectedControl.transform.position.x,
                                                     connectedControl.transform.position.y);
            // Re-assigning localPosition from two components resets local z to 0 while keeping
            // local x and y.
            toolTip.transform.localPosition = new Vector3(toolTip.transform.localPosition.x,
                                                          toolTip.transform.localPosition.y);
            // Type 4 places the tooltip above the target with the bottom arrow, 2 below with the
            // top arrow, 1 to the left with the right arrow, and 3 to the right with the left
            // arrow. Example: a 100x40 target with a 200x20 label gives an offset2 of 228x50. Type
            // 4 then moves the tooltip up by (40+50)/2 = 45, and type 1 moves it left by
            // (100+228)/2 = 164. Other values leave it centred with no arrow.
            switch (positionType)
            {
                case 4:
                    NGUITools.SetActive(arrowBot, true);
                    toolTip.transform.localPosition += new Vector3(0, (offset1.y + offset2.y) / 2);
                    break;
                case 2:
                    NGUITools.SetActive(arrowTop, true);
                    toolTip.transform.localPosition -= new Vector3(0, (offset1.y + offset2.y) / 2);
                    break;
                case 1:
                    NGUITools.SetActive(arrowRight, true);
                    toolTip.transform.localPosition -= new Vector3((offset1.x + offset2.x) / 2, 0);
                    break;
                case 3:
                    NGUITools.SetActive(arrowLeft, true);
                    toolTip.transform.localPosition += new Vector3((offset1.x + offset2.x) / 2, 0);
                    break;
            }
            return toolTip;
        }

        public static void hideToolTip()
        {
            // Deactivates the shared tooltip object that attachToolTip reuses.
            GameObject toolTip = ControlCollection.getInstance().getNamedGO("ToolTip");
            NGUITools.SetActive(toolTip, false);
        }

        // Обновить финальные данные перед отправкой армии.
        // time - Оставшееся время полёта.
        // attack - Значение атаки.
        // capacity - Значение переноски.
        public static void updateSendArmyFinalValues(long time, int attack, int capacity)
        {
            // Passes the remaining time, attack and capacity to the control registered as
            // "SendArmyAttack".
            SendArmyFinalControl final = (SendArmyFinalControl)ControlCollection.getInstance().getNamedControl("SendArmyAttack");
            final.updateTimeAttackCapacity(time, attack, capacity);
        }

        // Отменить блокировку контрола.
        // nameControl - Имя контрола.
        // sid - sId контрола.
        public static void unblockControl(String nameParentControl, String sidControl)
        {
            // The key is "<parent>--++--<sid>", with null parts treated as empty; for example,
            // ("Bank", null) gives "Bank--++--". When allControlsUnblocked is true, the list holds
            // blocked exceptions, so unblocking removes the key. Otherwise the list holds allowed
            // controls, so unblocking adds the key.
            String indexOfUnblockedControl = (nameParentControl == null ? String.Empty : nameParentControl) +
                "--++--" + (sidControl == null ? String.Empty : sidControl);
            if (GameState.allControlsUnblocked)
            {
                if (GameState.unblockedControls.Count > 0 && GameState.unblockedControls.Contains(indexOfUnblockedControl))
                {
                    GameState.unblockedControls.Remove(indexOfUnblockedControl);
                }
            }
            else
            {
                // The Contains check keeps the list free of duplicate keys.
                if (GameState.unblockedControls.Count == 0 || !GameState.unblockedControls.Contains(indexOfUnblockedControl))
                {
                    GameState.unblockedControls.Add(indexOfUnblockedControl);
                }
            }
        }

        // Заблокировать контрол.
        // nameControl - Имя контрола.
        // sid - sId контрола.
        public static void blockControl(String nameParentControl, String sidControl)
        {
            // Mirrors unblockControl with the same key format. In all-unblocked mode blocking adds
            // an exception; in all-blocked mode it removes the allowed entry.
            String indexOfUnblockedControl = (nameParentControl == null ? String.Empty : nameParentControl) +
                "--++--" + (sidControl == null ? String.Empty : sidControl);
            if (GameState.allControlsUnblocked)
            {
                if (GameState.unblockedControls.Count == 0 || !GameState.unblockedControls.Contains(indexOfUnblockedControl))
                {
                    GameState.unblockedControls.Add(indexOfUnblockedControl);
                }
            }
            else
            {
                if (GameState.unblockedControls.Count > 0 && GameState.unblockedControls.Contains(indexOfUnblockedControl))
                {
                    GameState.unblockedControls.Remove(indexOfUnblockedControl);
                }
            }
        }

        // Отменить блокировку всех контролов.
        public static void unblockAllControls()
        {
            // Clearing the list before flipping the mode stops old entries from taking the
            // opposite meaning under the new mode.
            GameState.unblockedControls.Clear();
            GameState.allControlsUnblocked = true;
        }

        // Блокировать все контролы.
        public static void blockAllControls()
        {
            // Same reset as unblockAllControls, leaving every control blocked with no exceptions.
            GameState.unblockedControls.Clear();
            GameState.allControlsUnblocked = false;
        }

        // Проверить, блокируется ли конкретный контрол.
        // name - Имя контрола.
        // sid - sId контрола.
        public static bool isBlockedControl(String name, String sid)
        {
            // Once tutorialFinish is 1, nothing is reported as blocked.
            if (GameState.tutorialFinish == 1) { return false; }
            // These six window names are never reported as blocked, whatever the list holds.
            if (name == "Notification" ||
                name == "ExplicationBigWindow" ||
                name == "AssistantBigWindow" ||
                name == "BadConnectionWindow" ||
                name == "ExitWindow" ||
                name == "OldVersionPopup") { return false; }
            // Uses the same key format as blockControl and unblockControl; a different sid gives a
            // different key. Example: in all-blocked mode with "Bank--++--" listed, ("Bank", null)
            // is not blocked but ("Bank", "x") is.
            String indexOfUnblockedControl = (name == null ? String.Empty : name) +
                "--++--" + (sid == null ? String.Empty : sid);
            if (GameState.allControlsUnblocked)
            {
                if (GameState.unblockedControls.Count > 0 && GameState.unblockedControls.Contains(indexOfUnblockedControl))
                {
                    return true;
                }
                return false;
            }

            if (GameState.unblockedControls.Count > 0 && GameState.unblockedControls.Contains(indexOfUnblockedControl))
            {
                return false;
            }
            return true;
        }

        // выбор типа кнопки закрытия окна в зависимости, от цели контрола
        public static void selectBackCloseButton(GameObject header, Control cntrl)
        {
            // Close is wired to a plain close and Back to a close that carries parentClick. Only
            // one of them is shown: Back when parentClick is set, Close otherwise.
            GameObject close = ControlCollection.getControlChildByName(header, "Close");
            GameObject back = ControlCollection.getControlChildByName(header, "Back");
            ControlCollection.setOnClick(close, new ICloseClick(cntrl));
            ControlCollection.setOnClick(back, new ICloseClick(cntrl, cntrl.parentClick, false));
            if (cntrl.parentClick == null)
            {
                NGUITools.SetActive(close, true);
                NGUITools.SetActive(back, false);
            }
            else
            {
                NGUITools.SetActive(close, false);
                NGUITools.SetActive(back, true);
            }
            GameObject crystal = ControlCollection.getControlChildByName(header, "Crystal");
            if (crystal != null)
            {
                // The Bank control's own crystal button gets no click handler. Every other
                // control's crystal button opens the bank with that control's myClick.
                if (cntrl.Equals(ControlCollection.getInstance().getNamedControl("Bank")))
                {
                    ControlCollection.setOnClick(crystal, null);
                }
                else
                {
                    ControlCollection.setOnClick(crystal, new IOpenBankClick(cntrl.myClick));
                }
            }

            // This runs after the first Close wiring, so for the Bank it replaces that handler
            // with one that also carries ICheckPromoNotificationQueueClick.
            if (cntrl.Equals(ControlCollection.getInstance().getNamedControl("Bank")))
            {
                ControlCollection.setOnClick(close, new ICloseClick(cntrl, new ICheckPromoNotificationQueueClick()));
            }
        }

        // Отобразить конструктор
        public static void setConstructorModeOn()
        {
            // Switches the game mode to 1, then shows Header1 with the constructor title and a
            // close button that turns constructor mode off. The crystal button is hidden.
            // showNormalState then refreshes the layout on the next frame.
            CommonHelper.changeGameMode(1);
            //показать хидер 1
            GameObject header = ControlCollection.getInstance().getNamedGO("Header1");
            NGUITools.SetActive(header, true);

            GameObject title = ControlCollection.getControlChildByName(header, "Title");
            title.GetComponent<UILabel>().text = TextConstants.CONSTRUCTOR_MODE();
            GameObject close = ControlCollection.getControlChildByName(header, "Close");
            ControlCollection.setOnClick(close, new ISetConstructorMode(false));

            GameObject crystal = ControlCollection.getControlChildByName(header, "Crystal");
            if (crystal != null)
            {
                NGUITools.SetActive(crystal, false);
            }

            showNormalState();
        }

        // Выйти из конструктора
        public static void setConstructorModeOff()
        {
            // A pending placement is cancelled before the mode changes back to 0.
            if (GameState.flagObjectMoving != null)
            {
                CommonHelper.buildCancel(GameState.flagObjectMoving);
            }
            CommonHelper.changeGameMode(0);

            GameObject header = ControlCollection.getInstance().getNamedGO("Header1");
            NGUITools.SetActive(header, false);

            GameObject crystal = ControlCollection.getControlChildByName(header, "Crystal");
            if (crystal != null)
            {
                // The crystal button is re-activated here even though Header1, its parent, has
                // just been deactivated, so it appears the next time the header is shown.
                NGUITools.SetActive(crystal, true);
            }
            showNormalState();
        }

        // закрыть окно по имени в коллекции
        public static void closeWindowByName(String title)
        {
            // Looks the control up by its registry name and hides it through the base Control.
            ControlCollection.getInstance().getNamedControl(title).hide();
        }

        // открыть окно по имени в коллекции
        public static void openWindowByName(String title)
        {
            // Looks the control up by its registry name and shows it through the base Control.
            ControlCollection.getInstance().getNamedControl(title).show();
        }

        // узнать, открыто ли какое-нибудь окно (лежит ли объект в коллекции)
        public static bool isAnyVisibleControlExceptViewPorts()
        {
            // Ignores nine names: the six viewports, chat, the progress aggregator and
            // AssistantBigWindow. Any other visible control, including the bonus slider, makes
            // this return true.
            foreach (Control control in ControlCollection.getInstance().NamedControls.Values)
            {
                if (control.isVisible()
                    && control.getControl().name != "ViewportBottom"
                    && control.getControl().name != "ViewportLeftTop"
                    && control.getControl().name != "ViewportRight"
                    && control.getControl().name != "ViewportTop"
                    && control.getControl().name != "Chat"
                    && control.getControl().name != "ProgressAgregator"
                    && control.getControl().name != "ViewportMapLeftTop"
                    && control.getControl().name != "ViewportCoord"
                    && control.getControl().name != "AssistantBigWindow")
                {
                    return true;
                }
            }
            return false;

        }

        //Показать задний фон (какая-то картинка)

        public static void showBackground()
        {
            // The flag is set before the objects change, and hideBackground clears it only after
            // restoring them.
            GameState.showBackground = true;
            GameObject background = ControlCollection.getInstance().getNamedGO("Background");
            GameObject bgCity = ControlCollection.getControlChildByName(background, "CityBackground");
            GameObject bgWorld = ControlCollection.getControlChildByName(background, "MapBackground");

            // When currentState is 4, the map background child is shown; in every other state, the
            // city background child is shown.
            if (GameState.currentState == 4)
            {
                NGUITools.SetActive(bgCity, false);
                NGUITools.SetActive(bgWorld, true);
            }
            else
            {
                NGUITools.SetActive(bgCity, true);
                NGUITools.SetActive(bgWorld, false);
            }
            NGUITools.SetActive(background, true);

            //Чтобы задний фон не проглатывал клики по всяким частям дизайна
            NGUITools.SetActive(ControlCollection.getControlChildByName(API.instance.gameObject, "TexturesParentScene"), false);
            NGUITools.SetActive(ControlCollection.getControlChildByName(API.instance.gameObject, "TexturesParentUI"), false);
        }

        //Скрыть задний фон (какая-то картинка)
        public static void hideBackground()
        {
            GameObject background = ControlCollection.getInstance().getNamedGO("Background");
            NGUITools.SetActive(background, false);

            // Re-activates both texture parents that showBackground turned off, restoring the
            // click targets behind the background.
            NGUITools.SetActive(ControlCollection.getControlChildByName(API.instance.gameObject, "TexturesParentScene"), true);
            NGUITools.SetActive(ControlCollection.getControlChildByName(API.instance.gameObject, "TexturesParentUI"), true);
            GameState.showBackground = false;
        }
    }
}
