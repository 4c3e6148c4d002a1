/*
 * Builds and refreshes a window that lists the current city's buildings of one category as cards
 * in a slider, with a footer for the selected building. show records the selected building and
 * whether the scroll should jump back to the start, hides the category, unit-buy and building-info
 * windows, and then calls update. update starts the update1 coroutine, which rebuilds the header
 * and cards and then activates exactly one of three footers: progress (queued or destroyed
 * building), restriction (max level or unmet requirements), or the upgrade footer with costs and
 * purchase buttons. Each footer builder repoints the shared level field to the LevelText label
 * inside the footer it shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2
{

    /// <summary>
    /// Window that groups a city's buildings by category; it is reopened through click objects with
    /// a different category or selected building, and each reopening goes through show again.
    /// </summary>
    class BuildingAgregatorControl : AnimatedControlWithHeader
    {

        /// <summary>
        /// Passed to setProgressFooter to show the construction-queue progress of the selected
        /// building.
        /// </summary>
        private const int FOOTER_PROGRESS_BUILD = 1;

        /// <summary>
        /// Passed to setProgressFooter to show the restore timer of a destroyed building.
        /// </summary>
        private const int FOOTER_PROGRESS_RESTORE = 2;

        /// <summary>
        /// scrollView and slider are two components on the same "Scroll View" child; the slider
        /// holds the cards and the scroll view is reset when resetPosition is set.
        /// </summary>
        private UIScrollView scrollView;

        private UIApexSlider slider;

        private GameObject cardPrefab;

        /// <summary>
        /// count1 to count4 are badges in the header; show hides all four each time the window
        /// opens.
        /// </summary>
        private GameObject count1;

        private GameObject count2;

        private GameObject count3;

        private GameObject count4;

        /// <summary>
        /// Starts as the LevelText label of the window root, but setFooter, setProgressFooter and
        /// setRestrictionFooter each overwrite it with the LevelText of the footer they activate.
        /// </summary>
        private UILabel level;

        private UILabel cost;

        private GameObject forResButton;

        private GameObject forGoldButton;

        private GameObject footer;

        private GameObject footerProgress;

        private GameObject footerRestriction;

        private UILabel restrictionLabel;

        private UIProgress progress;

        private UICountDown countDown;

        private UILabel progressText;

        private GameObject accelerateButton;

        private UIButtonUpdater updater;

        private UILabel aLabel;

        /// <summary>
        /// Cost grid under the upgrade footer; setFooter destroys it and builds a new one every
        /// time that footer is shown.
        /// </summary>
        private GameObject resourceGrid;

        /// <summary>
        /// Compared against each building's sortType to filter the cards, and used to pick the
        /// selected header tab 1 to 4.
        /// </summary>
        private int category;

        /// <summary>
        /// The building whose footer is shown; when null, update1 selects the first building of the
        /// category after sorting.
        /// </summary>
        private ObjectPosition currentBuilding;

        /// <summary>
        /// Set by show and read by update1 to decide whether the scroll view jumps back to the
        /// start.
        /// </summary>
        private bool resetPosition;

        /// <summary>
        /// Looks up every widget by name in prebuilt GameObjects, so renaming a child in the
        /// hierarchy breaks the matching lookup here.
        /// </summary>
        public BuildingAgregatorControl() : base()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("BuildingAgregator");
            header = ControlCollection.getInstance().getNamedGO("Header4");

            var sliderGO = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = sliderGO.GetComponent<UIScrollView>();
            slider = sliderGO.GetComponent<UIApexSlider>();
            cardPrefab = ControlCollection.getInstance().getNamedGO("BuildingAgregatorCard");

            count1 = ControlCollection.getControlChildByName(header, "RedRound1");
            count2 = ControlCollection.getControlChildByName(header, "RedRound2");
            count3 = ControlCollection.getControlChildByName(header, "RedRound3");
            count4 = ControlCollection.getControlChildByName(header, "RedRound4");

            level = ControlCollection.getControlChildByName(cntrl, "LevelText").GetComponent<UILabel>();

            footer = ControlCollection.getControlChildByName(cntrl, "Footer");

            cost = ControlCollection.getControlChildByName(footer, "Cost").GetComponent<UILabel>();

            forResButton = ControlCollection.getControlChildByName(footer, "ForResButtonSmall");
            forGoldButton = ControlCollection.getControlChildByName(footer, "ForGoldButtonSmall");


            footerRestriction = ControlCollection.getControlChildByName(cntrl, "FooterRestriction");
            restrictionLabel = ControlCollection.getControlChildByName(footerRestriction, "RestrictionText").GetComponent<UILabel>();


            footerProgress = ControlCollection.getControlChildByName(cntrl, "FooterProgress");
            progress = ControlCollection.getControlChildByName(footerProgress, "Progress").GetComponent<UIProgress>();
            countDown = ControlCollection.getControlChildByName(footerProgress, "Time").GetComponent<UICountDown>();
            // countDown and progressText are both components of the same "Time" child, so the
            // timer and the queue text share one label.
            progressText = ControlCollection.getControlChildByName(footerProgress, "Time").GetComponent<UILabel>();
            accelerateButton = ControlCollection.getControlChildByName(footerProgress, "Accelerate");
            updater = accelerateButton.GetComponent<UIButtonUpdater>();
            aLabel = ControlCollection.getControlChildByName(accelerateButton, "Label").GetComponent<UILabel>();
 
            // Moves all three footers to the bottom of the screen, using the window's own vertical
            // offset, so they line up whichever one is active.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(footerRestriction, cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(footerProgress, cntrl.transform.localPosition.y);
        }

        /// <summary>
        /// Opens the window on a category with buildingOP selected (null lets update1 pick the
        /// first building), closing the neighbouring windows first.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, int category, ObjectPosition buildingOP, int showType)
        {
            // смена категории заставляет сдвинуть скролл к началу
            this.currentBuilding = buildingOP;
            // Resets the scroll whenever the window was hidden or the category differs; the
            // category field still holds the previous value here, because it is only assigned
            // after the base show. Example: visible on category 1 and reopened on 2 gives true,
            // reopened on 1 gives false and keeps the scroll where it was.
            if (!this.isVisible() || (this.isVisible() && this.category != category))
            {
                this.resetPosition = true;
            }
            else
            {
                this.resetPosition = false;
            }
            // The category picker, unit-buy and building-info windows are hidden so only this
            // window stays open.
            var cntrl = ControlCollection.getInstance().getNamedControl("BuildingCategory");
            cntrl.hide();

            {
                var c = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UnitBuy");
                c.hide(2);
            }

            {
                var c = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
                c.hide(1);
            }

            // Base show runs before the category is stored and the cards are rebuilt.
            this.show(myClick, parentClick, showType);
            NGUITools.SetActive(count1, false);
            NGUITools.SetActive(count2, false);
            NGUITools.SetActive(count3, false);
            NGUITools.SetActive(count4, false);
            // Stored before update so that update1 filters the cards and selects the header tab by
            // the new category.
            this.category = category;
            this.update();

        }

        /// <summary>
        /// The rebuild runs as a coroutine on the main-thread object, so it happens after this call
        /// returns rather than inside it.
        /// </summary>
        public override void update()
        {
            API.mainThread.StartCoroutine(this.update1());
        }

        public IEnumerator update1()
        {
            // Yields once before doing any work, so show returns and the window becomes active
            // before the cards and footer are rebuilt.
            yield return true;

            setHeader();

            // The slider is re-initialised and emptied before cards are added, so repeated updates
            // do not pile up duplicate cards.
            slider.init();
            slider.clear();
            slider.setGrid(2, 250f, 250f);

            
            // Sorts the city's shared building list in place by level; the card order and the
            // default selection both follow this order.
            GameState.currentCity.buildings.Sort(CommonHelper.CompareObjectPositionByLevel);

            foreach (var op in GameState.currentCity.buildings)
            {
                var building = op.getBuildingInfo();
                // Only buildings whose sortType equals the current category get a card.
                if (building.sortType != category)
                {
                    continue;
                }
                // Если открываем окно первый раз, нужно выбрать текущее отображаемое строение.
                if (currentBuilding == null)
                {
                    // The first matching building after sorting becomes the selected one, so later
                    // cards compare against it.
                    currentBuilding = op;
                }

                var card = createCard(building);
                // Each card is registered under its building id as a string key.
                slider.addBlock(card, "" + op.id);
                // The selected card gets a frame and opens the building-info window on click;
                // every other card reopens this window with that building selected, which routes
                // back through show and update.
                if (op.id == currentBuilding.id)
                {
                    ControlCollection.setOnClick(card, new IOpenBuildingInfoClick(myClick, op, 10));
                    var frame = ControlCollection.getControlChildByName(card, "SelectionFrame");
                    NGUITools.SetActive(frame, true);
                }
                else
                {
                    ControlCollection.setOnClick(card, new IOpenBuildingAgregatorClick(parentClick, category, op, 12));
                    var frame = ControlCollection.getControlChildByName(card, "SelectionFrame");
                    NGUITools.SetActive(frame, false);
                }
            }
            // Only done when show decided the scroll should start over, so reselecting a card in
            // the same category keeps the scroll position.
            if (this.resetPosition)
            {
                scrollView.ResetPosition();
            }

            // Footer choice: a destroyed building always gets the restore progress; otherwise
            // queue membership is checked first, then max level, then the next level's
            // requirements, and only a building that passes all three gets the purchase footer.
            if (!currentBuilding.bParams.isDestroy)
            {

                var building = currentBuilding.getBuildingInfo();                

                if (CommonHelper.buildingInQueue(currentBuilding))
                {
                    setProgressFooter(FOOTER_PROGRESS_BUILD);
                }
                else if (building.isLastLevel())
                {
                    setRestrictionFooter(TextConstants.BUILDING_MAX_LEVEL(), true);
                }
                else
                {
                    // Requirements are checked for the next level (current level + 1), not the
                    // current one.
                    var buildingNextLevel = currentBuilding.getBuildingInfo(currentBuilding.getBuildingInfo().level + 1);
                    var restrincions = CommonHelper.checkBuildingRestrictions(buildingNextLevel);

                    // Any unmet requirement replaces the purchase footer with the list of what is
                    // missing.
                    if (restrincions.Count > 0)
                    {
                        setRestrictionFooter(restrincions);
                    }
                    else
                    {
                        setFooter();
                    }
                }
            }
            // разрушенное
            else
            {
                setProgressFooter(FOOTER_PROGRESS_RESTORE);
            }

            yield break;
        }



        /// <summary>
        /// Instantiates a card from the prefab and fills in its name, its level with the level
        /// suffix, its image and, for a building at its last level, the star; for other levels the
        /// star is left as the prefab has it.
        /// </summary>
        private GameObject createCard(BuildingInfo building)
        {
            var card = (GameObject)GameObject.Instantiate(cardPrefab);

            card.name = "tmp";

            var text = ControlCollection.getControlChildByName(card, "Text").GetComponent<UILabel>();
            var level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
            var star = ControlCollection.getControlChildByName(card, "Star");

            text.text = building.buildingName;
            level.text = building.level + " " + TextConstants.LVL();

            if (building.isLastLevel())
            {
                NGUITools.SetActive(star, true);
            }

            ControlCollection.setControlImage(card, building.buildingImageName);

            return card;
        }

        /// <summary>
        /// Fills the header with four tabs; tabs 1, 2 and 4 reopen this window on that category,
        /// while the third tab opens the troop-buy window instead.
        /// </summary>
        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);

            var col = new string[] { TextConstants.RESOURCES(), TextConstants.ATTACK(), TextConstants.DEFENCE(), TextConstants.OTHERS() };
            var cls = new IClick[] { new IOpenBuildingAgregatorClick(parentClick, 1, 11),
                                     new IOpenBuildingAgregatorClick(parentClick, 2, 11),
                                     new IOpenTroopBuyWindowClick(parentClick, 2, 2, 11),
                                     new IOpenBuildingAgregatorClick(parentClick, 4, 11)};

            ControlHelper.setHeader(header, TextConstants.BUILDING_AGGREGATOR(), col, cls);

            // Selects the tab whose number equals the category; a category outside 1 to 4 leaves
            // no tab selected.
            switch (category)
            {
                case 1:
                    ControlHelper.selectHeader(header, 1);
                    break;
                case 2:
                    ControlHelper.selectHeader(header, 2);
                    break;
                case 3:
                    ControlHelper.selectHeader(header, 3);
                    break;
                case 4:
                    ControlHelper.selectHeader(header, 4);
                    break;
            }
        }



        /// <summary>
        /// Turns the restriction list into text with one line per restriction, joined by newlines;
        /// only restriction type ids 1 (a building) and 5 (a science) produce a line, any other
        /// type is skipped.
        /// </summary>
        private void setRestrictionFooter(List<BuildingInfo.BuildingRestriction> restrictions)
        {
            var textToShow = string.Empty;
            List<string> parts = new List<string>();
            foreach (var restriction in restrictions)
            {
                switch (restriction.restrictionType.Id())
                {
                    case 1:
                        // When no building matches the first level and type pair, the second pair
                        // (level2, type2) is used instead.
                        var building = CommonHelper.getBuildingInfoByLevelAndType(restriction.level, restriction.type);
                        if (building == null)
                            building = CommonHelper.getBuildingInfoByLevelAndType(restriction.level2, restriction.type2);
                        parts.Add(TextConstants.NEED2() + " " + TextConstants.BUILDING1() + " \"" + building.buildingName + "\" " +
                                   string.Format(TextConstants.TH_LEVEL(), building.level));
                        break;
                    case 5:
                        var science = Science.getScienceByLevelAndType(restriction.level, restriction.type);
                        parts.Add(TextConstants.NEED2() + " " + TextConstants.SCIENCE() + " \"" + science.name + "\" " + string.Format(TextConstants.TH_LEVEL(), science.level));
                        break;
                }
            }
            // Example: two unmet building requirements give two lines, each of the form
            // need-building "name" at level N.
            textToShow = string.Join("\n", parts.ToArray());
            setRestrictionFooter(textToShow);
        }

        /// <summary>
        /// Shows only the restriction footer; with maxLevel the level label says the building is at
        /// its maximum, otherwise it names the next level, e.g. a level 3 building shows an upgrade
        /// to level 4.
        /// </summary>
        private void setRestrictionFooter(string restrictionText, bool maxLevel = false)
        {

            NGUITools.SetActive(footer, false);
            NGUITools.SetActive(footerProgress, false);
            NGUITools.SetActive(footerRestriction, true);

            // Repoints the shared level field to the restriction footer's own LevelText label
            // before writing to it.
            level = ControlCollection.getControlChildByName(footerRestriction, "LevelText").GetComponent<UILabel>();
            if (maxLevel)
            {
                level.text = TextConstants.BUILDING_MAX_LEVEL();
            }
            else
            {
                level.text = TextConstants.UPGRADE_TO() + " " + String.Format(TextConstants.TH_LEVEL(), currentBuilding.getBuildingInfo().level + 1);
            }

            restrictionLabel.text = restrictionText;
        }

        /// <summary>
        /// Shows only the progress footer and fills it either from the building queue or from the
        /// destroyed building's restore times, depending on type.
        /// </summary>
        private void setProgressFooter(int type)
        {

            NGUITools.SetActive(footer, false);
            NGUITools.SetActive(footerProgress, true);
            NGUITools.SetActive(footerRestriction, false);

            level = ControlCollection.getControlChildByName(footerProgress, "LevelText").GetComponent<UILabel>();

            switch (type)
            {
                case FOOTER_PROGRESS_BUILD:
                    {
                        // The accelerate click is cleared first, so if no queue entry matches, or
                        // the matching entry has not started, the button does nothing.
                        ControlCollection.setOnClick(accelerateButton, null);

                        // Scans the city's queue for the entry whose location id equals the
                        // selected building's location id.
                        foreach (var element in GameState.currentCity.buildingQueue)
                        {
                            Int32 locationId = CommonHelper.getBuildingLocationId(currentBuilding);
                            if (locationId == element.locationId)
                            {
                                // A start time of zero marks an entry that is queued but not
                                // started: the countdown is stopped, the bar is empty, and both
                                // the time label and the button label show the in-queue text.
                                if (element.startTime == 0L)
                                {
                                    countDown.stop();
                                    progress.passed = 0;
                                    progressText.text = TextConstants.BUILDING_IN_QUEUE();
                                    aLabel.text = TextConstants.BUILDING_IN_QUEUE();
                                }
                                else
                                {
                                    // State 1 shows the current level with the built text; any
                                    // other state shows the upgrade to level + 1.
                                    if (currentBuilding.state == 1)
                                    {
                                        level.text = TextConstants.BUILT() + " " + String.Format(TextConstants.TH_LEVEL_2(), currentBuilding.getBuildingInfo().level);
                                    }
                                    else
                                    {
                                        level.text = TextConstants.UPGRADE_TO() + " " + String.Format(TextConstants.TH_LEVEL(), currentBuilding.getBuildingInfo().level + 1);
                                    }

                                    // Queue times are in milliseconds and are divided by 1000 as
                                    // integers before becoming float, so 90,500 ms gives 90
                                    // seconds, not 90.5.
                                    float full = (element.finishTime - element.startTime) / 1000;
                                    float passed = (ServerTimer.getCurrentServerTime() - element.startTime) / 1000;

                                    progress.full = full;
                                    progress.passed = passed;
                                    progress.start();

                                    // Remaining time is full minus passed; e.g. full 600 s and
                                    // passed 150 s start the countdown at 450 s.
                                    countDown.time = full - passed;
                                    countDown.start();

                                    // While running, the button is green, opens the accelerate
                                    // window for this location, and the updater is given a violet
                                    // look, a finish-building click, the free text and a time
                                    // three minutes before the finish in seconds.
                                    ControlCollection.setButtonImages(accelerateButton, "button_green", "button_green", "button_green_pressed", "button_green");
                                    aLabel.text = TextConstants.ACCELERATE();
                                    ControlCollection.setOnClick(accelerateButton, new IOpenAccelerateWindowClick(myClick, 1, element.locationId));
                                    updater.setParams(accelerateButton, "button_violet", "button_violet_pressed", new IFinishBuildingClick(element.queueId), aLabel, TextConstants.FREE(), element.finishTime / 1000 - 3 * 60);
                                }
                            }
                        }
                        break;
                    }

                // Restore times are used in seconds as they are; e.g. destroyed at 1000,
                // restorable at 1600, now 1300 gives full 600, passed 300 and a 300 s countdown.
                case FOOTER_PROGRESS_RESTORE:
                    {
                        progress.full = currentBuilding.bParams.timeToRestore - currentBuilding.bParams.timeDestroy;
                        progress.passed = ServerTimer.CurrentServerTimeInSecond - currentBuilding.bParams.timeDestroy;
                        progress.start();
                        countDown.time = progress.full - progress.passed;
                        countDown.start();
                        level.text = TextConstants.BUILDING_DESTROY();

                        var locationId = 2;
                        Log.e("5");
                        // The accelerate button is bound to a restore click for this building id.
                        ControlCollection.setOnClick(accelerateButton, new IRestoreBuildingClick(currentBuilding.id, locationId));

                        break;
                    }

            }

        }

        /// <summary>
        /// Shows the purchase footer for the next level: the crystal price, a rebuilt grid of the
        /// resources it costs, the build time, the building count against its limit, and the click
        /// actions of both buy buttons.
        /// </summary>
        private void setFooter()
        {
            NGUITools.SetActive(footer, true);
            NGUITools.SetActive(footerProgress, false);
            NGUITools.SetActive(footerRestriction, false);

            level = ControlCollection.getControlChildByName(footer, "LevelText").GetComponent<UILabel>();

            var building = currentBuilding.getBuildingInfo();

            if (!building.isLastLevel())
            {
                var nextBuilding = currentBuilding.getBuildingInfo(building.level + 1);

                level.text = TextConstants.UPGRADE_TO() + " " + String.Format(TextConstants.TH_LEVEL(), nextBuilding.level);
                // The cost label shows the next level's price under item 2001, the same value used
                // below as the crystal price.
                cost.text = "" + nextBuilding.cost[CommonConstants.items.get(2001)];

                //прорабатываем показ стоимости нуобходимых ресурсов
                var checkedResources = new[]             
                {                 
                    2002,  
                    2003,  
                    2004,  
                    2005,  
                    2006,  
                    2008
                };

                //убираем из показа ресурсы, которые не нужны
                var nextResourceCost = new List<int>() { 1 };
                var resources = new Dictionary<int, int>();
                foreach (var resource in checkedResources)
                {
                    var value = 0;
                    // A resource goes into the grid only if the next level lists it with a value
                    // above zero; e.g. costs of 100 for 2002 and 0 for 2003 show only 2002.
                    var existInThisBuildingLvl = nextBuilding.cost.TryGetValue(CommonConstants.items.get(resource), out value);
                    if (existInThisBuildingLvl && value > 0)
                    {
                        resources[resource] = value;
                        nextResourceCost.Add(resource);
                    }
                }
                // The list handed to createResourceGrid starts with 1, then the resources actually
                // needed in checkedResources order, then 2007, and 9 only when the building count
                // is shown.
                nextResourceCost.Add(2007);

                // The count is shown unless the limit is -1 or 1; e.g. a limit of 5 with 3 built
                // shows "3 / 5".
                var queueLimit = CommonHelper.getBuildingRestrictionCount(building.buildingType);
                bool needCount = queueLimit != -1 && queueLimit != 1;
                int buildingCount;

                // Resource buildings are counted together across the whole city; every other
                // building is counted by its own type.
                if (CommonHelper.isResourceBuilding(building))
                {
                    buildingCount = CommonHelper.getResourceBuildingCountForCity();
                }
                else
                {
                    buildingCount = CommonHelper.getCountCityBuildingByType(building.buildingType);
                }

                if (needCount)
                {
                    nextResourceCost.Add(9);
                }

                GameObject.Destroy(this.resourceGrid); //удаляем имеющийся грид, пересоздаем

                // The new grid is parented under the upgrade footer at a fixed local offset of
                // (-230, -15).
                this.resourceGrid = ControlHelper.createResourceGrid(nextResourceCost);
                NGUITools.AddChildWithoutInstantiating(this.footer, this.resourceGrid);
                this.resourceGrid.transform.localPosition = new Vector3(-230, -15);

                // Each shown resource has labels named "<id>Have" and "<id>Need" in the grid; the
                // need label turns red when the price exceeds the stored amount, e.g. need 500
                // with 300 stored, and white otherwise.
                foreach (var part in resources.Keys.ToArray()) //обновляем грид: иконку, цену, сколько есть
                {
                    var have = ControlCollection.getControlChildByName(this.resourceGrid, part + "Have").GetComponent<UILabel>();
                    var need = ControlCollection.getControlChildByName(this.resourceGrid, part + "Need").GetComponent<UILabel>();
                    var resType = CommonConstants.items.get(part);
                    var currentResCount = GameState.currentCity.getStoredResource(resType);
                    var needResCount = resources[part];

                    if (needResCount > currentResCount)
                        need.color = CommonHelper.convertColor(0xFF, 0X00, 0X00);
                    else
                        need.color = CommonHelper.convertColor(0xFF, 0XFF, 0XFF);

                    have.text = currentResCount.ToString();
                    need.text = needResCount.ToString();
                }

                var timeLabel = ControlCollection.getControlChildByName(this.resourceGrid, "Time").GetComponent<UILabel>();
                if (needCount)
                {
                    var countLabel = ControlCollection.getControlChildByName(this.resourceGrid, "Count").GetComponent<UILabel>();
                    countLabel.text = "" + buildingCount + " / " + queueLimit;
                }

                // The build time is multiplied by 1000 before it is formatted.
                timeLabel.text = CommonHelper.getTimeAsString(nextBuilding.getBuildingTime() * 1000);

                // The location id packs the tile position as x * 10000 + y, e.g. x 12 and y 34
                // give 120034; buildings whose base type is 7 use the fixed wall tile position
                // instead of their own.
                var locationId = 0;

                if (this.currentBuilding.baseObject.type == 7)
                {
                    locationId = (int)(CommonConstants.WALL_TILE_POSITION.x * 10000f + CommonConstants.WALL_TILE_POSITION.y);
                }
                else
                {
                    locationId = (int)(currentBuilding.position.x * 10000f + currentBuilding.position.y);
                }

                // Crystal price of the next level, checked against the user's money for the gold
                // button.
                int crystals = nextBuilding.Cost[CommonConstants.items[2001]];

                // Fetched so that the dialog buttons below can close the small assistant window.
                AssistantSmallControl assistantControl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");

                // Used only when the queue is not empty and the city lacks the resources: it tells
                // the player to go premium.
                IClick positiveClickForBank = new IOpenAssistantSmallClick(
                     TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(),
                     TextConstants.OK(),
                     new IOpenPremiumClick(myClick, 5, false, 10)
                    );

                IClick clickForAllButton = new IOpenAssistantSmallClick(
                      TextConstants.NOT_ENOUGH_CRYSTALS(),
                      TextConstants.OK(),
                      TextConstants.CLOSE(),
                      new IOpenBankClick(myClick),
                      new ICloseClick(assistantControl, false)
                      );

                // With an empty queue, each button upgrades directly when affordable: the resource
                // button when the city has the resources, the gold button when the user has the
                // crystals; otherwise it opens a dialog leading to premium or to the bank.
                if (GameState.currentCity.buildingQueue.Count == 0)
                {
                    var iClick = new IUpgradeBuildingClick(this, currentBuilding, GameState.currentCity.id, nextBuilding.buildingId, locationId, this.forResButton);

                    var iClick1 = new IUpgradeBuildingClick(this, currentBuilding, GameState.currentCity.id, nextBuilding.buildingId, locationId, true, this.forGoldButton);

                    if (GameState.currentCity.resourceEnough(nextBuilding))
                    {
                        ControlCollection.setOnClick(this.forResButton, iClick);
                    }
                    else
                    {
                        ControlCollection.setOnClick(this.forResButton, new IOpenAssistantSmallClick(
                          TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(),
                         TextConstants.OK(),
                         new IOpenPremiumClick(myClick, 5, false, 10)
                        ));
                    }


                    if (GameState.currentUser.moneyEnough(crystals))
                    {
                        ControlCollection.setOnClick(this.forGoldButton, iClick1);
                    }
                    else
                    {
                        ControlCollection.setOnClick(this.forGoldButton, new IOpenAssistantSmallClick(
                            TextConstants.NOT_ENOUGH_CRYSTALS(),
                            TextConstants.OK(),
                            TextConstants.CLOSE(),
                            new IOpenBankClick(myClick),
                            new ICloseClick(assistantControl, false)
                            ));
                    }

                }
                else
                {
                    IClick iForGoldBankClick = new IUpgradeBuildingClick(this, currentBuilding, GameState.currentCity.id, nextBuilding.buildingId, locationId, false, true, forResButton);
                    var iForGoldAssistantClick = new IUpgradeBuildingClick(this, currentBuilding, GameState.currentCity.id, nextBuilding.buildingId, locationId, true, true, forGoldButton);

                    // With a non-empty queue every purchase costs extra crystals equal to queue
                    // length times addQueueFactor; e.g. 2 entries and a factor of 10 add 20, so
                    // the gold button needs the price plus 20.
                    var countBuildQueue = GameState.currentCity.buildingQueue.Count * GameState.addQueueFactor;
                    var queueIsFull = String.Format(TextConstants.BUILDING_QUIUE_IS_FULL_PAY(), countBuildQueue);

                    // If the user can pay price plus the extra, the gold button opens a
                    // confirmation dialog whose add button closes the window and runs the gold
                    // upgrade; otherwise it opens the not-enough-crystals dialog with a bank
                    // button.
                    if (GameState.currentUser.moneyEnough(crystals + countBuildQueue))
                    {
                        ControlCollection.setOnClick(this.forGoldButton, new IOpenAssistantSmallClick(
                            queueIsFull,
                            TextConstants.ADD(),
                            TextConstants.CLOSE(),
                            new ICloseClick(assistantControl, iForGoldAssistantClick),
                            new ICloseClick(assistantControl, false),
                            true
                            ));
                    }
                    else
                    {
                        ControlCollection.setOnClick(this.forGoldButton, clickForAllButton);
                    }

                    // Resource button with a busy queue: resources and the extra crystals both
                    // available give a confirmation dialog; resources alone give a dialog naming
                    // the queue charge with a bank button; missing resources give the premium
                    // dialog.
                    if (GameState.currentCity.resourceEnough(nextBuilding))
                    {
                        if (GameState.currentUser.moneyEnough(countBuildQueue))
                        {
                            iForGoldBankClick = new IUpgradeBuildingClick(this, currentBuilding, GameState.currentCity.id, nextBuilding.buildingId, locationId, false, true, forResButton);
                            ControlCollection.setOnClick(this.forResButton, new IOpenAssistantSmallClick(
                             queueIsFull,
                             TextConstants.ADD(),
                             TextConstants.CLOSE(),
                             new ICloseClick(assistantControl, iForGoldBankClick),
                             new ICloseClick(assistantControl, false),
                             true
                             ));
                        }
                        else
                        {
                            iForGoldBankClick = new IOpenAssistantSmallClick(
                                queueIsFull + " " + TextConstants.NOT_ENOUGH_CRYSTALS(),
                                TextConstants.OK(),
                                TextConstants.CLOSE(),
                                new IOpenBankClick(myClick),
                                new ICloseClick(assistantControl, false)
                                );
                            ControlCollection.setOnClick(this.forResButton, iForGoldBankClick);
                        }
                    }
                    else
                    {
                        ControlCollection.setOnClick(this.forResButton, positiveClickForBank);
                    }

                    // When resources and the extra crystals are both available, the resource
                    // button is bound again to a confirmation dialog whose close click takes an
                    // extra false argument; this binding replaces the one made above for the same
                    // case.
                    if (GameState.currentCity.resourceEnough(nextBuilding) && GameState.currentUser.moneyEnough(countBuildQueue))
                    ControlCollection.setOnClick(this.forResButton, new IOpenAssistantSmallClick(
                          queueIsFull,
                          TextConstants.ADD(),
                          TextConstants.CLOSE(),
                          new ICloseClick(assistantControl, iForGoldBankClick, false),
                          new ICloseClick(assistantControl, false),
                          true
                      ));

                    // Likewise, when price plus extra is affordable, the gold button is bound
                    // again to a confirmation dialog with the extra false argument, replacing its
                    // earlier binding.
                    if (GameState.currentUser.moneyEnough(crystals + countBuildQueue))
                    ControlCollection.setOnClick(this.forGoldButton, new IOpenAssistantSmallClick(
                        queueIsFull,
                        TextConstants.ADD(),
                        TextConstants.CLOSE(),
                        new ICloseClick(assistantControl, iForGoldAssistantClick, false),
                        new ICloseClick(assistantControl, false),
                        true));
                }
            }

        }

    }
}
