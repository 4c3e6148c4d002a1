/*
 * Shows a breakdown for one city resource (food, stone, iron, wood or silver, picked by item id):
 * hourly output of its producer buildings, percent bonuses from support buildings, subscription,
 * science and a room, the food upkeep split, storage limits and the treasury total. The
 * constructor looks up and caches every widget once by name. show records the resource id, wires
 * the icon, tab, close and plus click handlers, picks one of two headers and then calls the
 * inherited show and update. update reads GameState through the small private helpers and rewrites
 * all label texts, so calling it again refreshes the panel for the stored resource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    class ResourcesControl : AnimatedControlWithHeader
    {
        /// <summary>
        /// Header ids for show: OWN_HEADER takes the standalone header1 path, and any other value,
        /// including GENERAL_HEADER, takes the building header2 path.
        /// </summary>
        public const int GENERAL_HEADER = 1;
        public const int OWN_HEADER = 2;

        //show types
        const int SPECIFIC_FOOD = 4;
        /// <summary>
        /// These constants go to getScienceBonus as the specific argument of getPassiveBuff with
        /// type 12, so each resource branch reads its own science buff.
        /// </summary>
        const int SPECIFIC_WOOD = 3;
        const int SPECIFIC_STONE = 2;
        const int SPECIFIC_IRON = 1;

        /// <summary>
        /// Button that opens the premium purchase screen; show rebinds its click handler on every
        /// call.
        /// </summary>
        GameObject plusButton;

        /// <summary>
        /// Item id of the resource on display, stored by show and read by update's switch. A value
        /// matching none of the five cases leaves the resource-specific labels as they were, but
        /// the storage and treasury rows are still refreshed.
        /// </summary>
        int res;

        //headers
        GameObject header1;
        /// <summary>
        /// header1 is used when the panel is opened on its own: only a close button and a title.
        /// </summary>
        GameObject closeButton1;
        UILabel title1;
        /// <summary>
        /// header2 is used when the panel is opened from a building window: a title, close button
        /// and two tabs, the first of which returns to the building info.
        /// </summary>
        GameObject header2;
        GameObject closeButton2;
        UILabel title2;

        GameObject tab1;
        GameObject tab2;
        UILabel tab1Label;
        UILabel tab2Label;

        //general
        GameObject food;
        GameObject stone;
        GameObject iron;
        GameObject wood;
        GameObject silver;
        UILabel title;

        UILabel mainBuilding;
        UILabel secondBuilding;
        UILabel subscr;
        UILabel room;

        UILabel storeBuilding;
        UILabel storeAmbar;
        UILabel storeBase;

        UILabel science;
        UILabel subs;

        UILabel treasureBuilding;
        UILabel treasureBase;

        GameObject cityUpkeep;
        GameObject armyUpkeep;

        UILabel mainBuildingCount;
        UILabel secondBuildingCount;
        UILabel subscrCount;
        UILabel roomCount;
        UILabel cityUpkeepCount;
        UILabel armyUpkeepCount;
        UILabel storeBuildCount;
        UILabel storeAmbarCount;
        UILabel storeBaseCount;
        UILabel scienceCount;
        UILabel subsCount;
        UILabel treasureBuildingCount;
        UILabel treasureBaseCount;
        UILabel productionTotalCount;
        UILabel storeTotalCount;
        UILabel treasuryTotalCount;

        /// <summary>
        /// Holds the per-resource subscription bonus in percent, set in each switch branch before
        /// it is tested against the online-bonus threshold and shown.
        /// </summary>
        int tempSubscribeBonus;
        /// <summary>
        /// Producer buildings of the resource on display, fetched again on each update and used for
        /// the building count and the hourly sum.
        /// </summary>
        List<ObjectPosition> buildingList;

        /// <summary>
        /// Widgets are resolved here by child name and cached, so update only writes texts and
        /// toggles visibility. Controls that sit outside this panel (the two headers) are found
        /// through ControlCollection, not getChildByName.
        /// </summary>
        public ResourcesControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("Resources");
            plusButton = getChildByName("PlusButton");

            header1 = ControlCollection.getInstance().getNamedGO("Header1");
            closeButton1 = ControlCollection.getControlChildByName(header1, "Close");
            title1 = ControlCollection.getControlChildByName(header1, "Title").GetComponent<UILabel>();

            header2 = ControlCollection.getInstance().getNamedGO("Header2");
            title2 = ControlCollection.getControlChildByName(header2, "Title").GetComponent<UILabel>();
            closeButton2 = ControlCollection.getControlChildByName(header2, "Close");
            tab1 = ControlCollection.getControlChildByName(header2, "Tab1");
            tab2 = ControlCollection.getControlChildByName(header2, "Tab2");
            tab1Label = ControlCollection.getControlChildByName(header2, "Tab1Text").GetComponent<UILabel>();
            tab2Label = ControlCollection.getControlChildByName(header2, "Tab2Text").GetComponent<UILabel>();


            food = getChildByName("Food");
            stone = getChildByName("Stone");
            iron = getChildByName("Iron");
            wood = getChildByName("Wood");
            silver = getChildByName("Silver");

            title = getChildByName("ResourceTitle").GetComponent<UILabel>();
            mainBuilding = getChildByName("MainBuild").GetComponent<UILabel>();
            secondBuilding = getChildByName("SecondBuild").GetComponent<UILabel>();
            subscr = getChildByName("Subscr").GetComponent<UILabel>();
            room = getChildByName("Room").GetComponent<UILabel>();
            
            storeBuilding = getChildByName("StoreBuild").GetComponent<UILabel>();
            storeAmbar = getChildByName("StoreAmbar").GetComponent<UILabel>();
            storeBase = getChildByName("StoreBase").GetComponent<UILabel>();
            
            science = getChildByName("Science").GetComponent<UILabel>();
            subs = getChildByName("Subs").GetComponent<UILabel>();

            treasureBuilding = getChildByName("TreasuryBuild").GetComponent<UILabel>();
            treasureBase = getChildByName("TreasuryBase").GetComponent<UILabel>();

            cityUpkeep = getChildByName("CityUpkeep");
            armyUpkeep = getChildByName("ArmyUpkeep");

            //count
            mainBuildingCount = getChildByName("MainBuildCount").GetComponent<UILabel>();
            secondBuildingCount = getChildByName("SecondBuildCount").GetComponent<UILabel>();
            subscrCount = getChildByName("SubscrCount").GetComponent<UILabel>();
            roomCount = getChildByName("RoomCount").GetComponent<UILabel>();

            cityUpkeepCount = getChildByName("CityUpkeepCount").GetComponent<UILabel>();
            armyUpkeepCount = getChildByName("ArmyUpkeepCount").GetComponent<UILabel>();
            storeBuildCount = getChildByName("StoreBuildCount").GetComponent<UILabel>();
            storeBaseCount = getChildByName("StoreBaseCount").GetComponent<UILabel>();
            storeAmbarCount = getChildByName("StoreAmbarCount").GetComponent<UILabel>();

            scienceCount = getChildByName("ScienceCount").GetComponent<UILabel>();
            subsCount = getChildByName("SubsCount").GetComponent<UILabel>();

            treasureBaseCount = getChildByName("TreasuryBaseCount").GetComponent<UILabel>();
            treasureBuildingCount = getChildByName("TreasuryBuildCount").GetComponent<UILabel>();

            productionTotalCount = getChildByName("ProductionTotalCount").GetComponent<UILabel>();
            storeTotalCount = getChildByName("StoreTotalCount").GetComponent<UILabel>();
            treasuryTotalCount = getChildByName("TreasuryTotalCount").GetComponent<UILabel>();

            GameObject scrollView = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            // The scroll area's UIPanel is resized once here to fit the screen aspect ratio.
            CommonHelper.aspectRatioResizePanel(scrollView.GetComponent<UIPanel>(), 2);
        }

        /// <summary>
        /// The viewport and the BuildingInfo window are hidden first, so only this panel is shown.
        /// res must be stored before update runs, because update picks its switch branch from it.
        /// obj is used only on the building-header path and must not be null there, since its
        /// getBuildingInfo is read.
        /// </summary>
        public void show(int res, int headerNum, ObjectPosition obj, int showType)
        {
            ControlHelper.hideViewPort();
            AnimatedControlWithHeader buildingInfo = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
            buildingInfo.hide(2);
            
            this.res = res;
            
            // Each resource icon gets a handler that reopens this view for its own item id,
            // keeping the same header mode and building, so switching resources keeps the caller's
            // context.
            ControlCollection.setOnClick(this.food, new IOpenResourcesClick(2005, headerNum, obj, 12));
            ControlCollection.setOnClick(this.stone, new IOpenResourcesClick(2003, headerNum, obj, 12));
            ControlCollection.setOnClick(this.iron, new IOpenResourcesClick(2004, headerNum, obj, 12));
            ControlCollection.setOnClick(this.wood, new IOpenResourcesClick(2002, headerNum, obj, 12));
            ControlCollection.setOnClick(this.silver, new IOpenResourcesClick(2008, headerNum, obj, 12));

            if (headerNum == OWN_HEADER)
            {
                //открыты из меню шапки страницы
                header = header1;
                // Standalone mode: header1 becomes the active header and its close button closes
                // this control.
                ControlCollection.setOnClick(closeButton1, new ICloseClick(this));
                title1.text = TextConstants.RESOURCES();
            }
            else
            {
                //окрыты из окна строения через шапку
                header = header2;
                // Building mode: tab 2 of header2 is selected, the title shows the building's
                // name, tab1 goes back to the building info for the same obj, and tab2's handler
                // is cleared.
                ControlHelper.selectHeader(header2, 2);
                BuildingInfo info = obj.getBuildingInfo();
                title2.text = info.buildingName;
                tab1Label.text = TextConstants.INFO();
                tab2Label.text = TextConstants.RESOURCES();
                ControlCollection.setOnClick(closeButton2, new ICloseClick(this));
                ControlCollection.setOnClick(tab1, new IOpenBuildingInfoClick(parentClick, obj, 11));
                ControlCollection.setOnClick(tab2, null);

            }
            // The plus button opens the premium screen, with this control's own click passed
            // along.
            ControlCollection.setOnClick(this.plusButton, new IOpenPremiumClick(myClick, 5, false, 10));
           
            // The header field is set above before the inherited show runs. update comes last so
            // the labels match the res just stored.
            show(myClick, null, showType);
            this.update();
        }

        int getUpkeep()
        {
            Dictionary<int, Troop> troopList = new Dictionary<int, Troop>();
            Troop temp;
            int upkeep = 0;
            foreach(Army cur in GameState.reinforce)
            {
                if (cur.stationedCityId != GameState.currentCity.id)
                    continue;

                foreach (Troop curTroop in cur.troops)
                {
                    if (troopList.TryGetValue(curTroop.troopInfo.id, out temp))
                    {
                        temp.count += curTroop.count;
                    }
                    else
                    {
                        troopList.Add(curTroop.troopInfo.id, curTroop);
                    }                
                }
            }

            foreach (Troop curTroop in GameState.currentCity.troops.Values)
            {
                if (troopList.TryGetValue(curTroop.troopInfo.id, out temp))
                {
                    temp.count += curTroop.count;
                }
                else
                {
                    troopList.Add(curTroop.troopInfo.id, curTroop);
                }
            }

            foreach (Troop curTroop in troopList.Values)
                upkeep += curTroop.troopInfo.upkeep * curTroop.count;
            
            return upkeep;
        }

        /// <summary>
        /// Adds up the specific value of every city building of the given type at its current
        /// level. Each value is cast to int before it is added, so fractions are dropped per
        /// building: 2.7 and 3.4 give 2 + 3 = 5. The result is shown as a percent.
        /// </summary>
        int getBuildingBonus(int type)
        {
            int bonus = 0;
            List<ObjectPosition> building = CommonHelper.getCityBuildingsByType(type);
            foreach (ObjectPosition cur in building)
            {
                bonus += (int)cur.baseObject.buildingInfo[cur.buildingLevel].specific;
            }

            return bonus;
        }

        /// <summary>
        /// Sums the upkeep of every building in the current city at its current level, whatever its
        /// type. The food branch shows this as city upkeep and subtracts it from the city's total
        /// upkeep to get the army share.
        /// </summary>
        int getBuildingUpkeep()
        {
            int upkeep = 0;
            List<ObjectPosition> buildings = GameState.currentCity.buildings;
            foreach (ObjectPosition cur in buildings)
            {
                upkeep += cur.baseObject.buildingInfo[cur.buildingLevel].upkeep;
            }

            return upkeep;
        }

        /// <summary>
        /// Turns the fractional passive buff into a whole percent by truncating: 0.155 becomes 15.5
        /// and then 15. A negative buff truncates toward zero.
        /// </summary>
        int getScienceBonus(int type, int specific)
        {
            float res = GameState.currentCity.getPassiveBuff(type, specific);
            return (int)(res * 100);
        }

        /// <summary>
        /// Returns the user's bonus of this type as a whole percent, or 0 when the user has none.
        /// For example, a bonusAmount of 0.25 gives 25.
        /// </summary>
        int getSubscribeBonus(int bonusType)
        {
            float bonus = 0;
            Dictionary<int, UserBonus> bonuses = GameState.currentUser.bonuses;
            if (bonuses.ContainsKey(bonusType))
            {
                bonus = bonuses[bonusType].bonus.bonusAmount * 100;
            }
            
            return (int)bonus;
        }

        /// <summary>
        /// Reads the bonuses value of the city's room with key 8, truncated to int, or 0 when the
        /// city has no such room.
        /// </summary>
        int getRoomBonus(int type)
        {
            float bonus = 0;
            if (GameState.currentCity.rooms.ContainsKey(8))
            {
                bonus = GameState.currentCity.rooms[8].bonuses;
            }

            return (int)bonus;
        }

        /// <summary>
        /// Sums the specific value of each city building of the type, taken through
        /// getBuildingInfo. Unlike getBuildingBonus it keeps the float, so the storage label can
        /// show fractions.
        /// </summary>
        float getStore(int type)
        {
            float bonus = 0;
            List<ObjectPosition> building = CommonHelper.getCityBuildingsByType(type);
            foreach (ObjectPosition cur in building)
            {
                bonus += cur.getBuildingInfo().specific;
            }

            return bonus;
        }

        /// <summary>
        /// Fixed base storage, shown as its own row. The storage total in update comes from the
        /// city's Max values, not from this number.
        /// </summary>
        int getStoreBase()
        {
            return 5000;
        }

        /// <summary>
        /// Fixed base treasury, added to the treasury buildings' sum at the end of update.
        /// </summary>
        int getTreasureBase()
        {
            return 50000;
        }

        /// <summary>
        /// The shared rows (building counts for the type 10, 6 and 26 labels, and the storage
        /// figures) are filled first. The switch then fills the rows for the current resource, and
        /// the treasury block runs last whatever res is.
        /// </summary>
        public override void update()
        {
            base.update();
            subs.text = TextConstants.SUBSCRIPTION_COLON() + TextConstants.PREMIUM_RESOURCE();
            treasureBuilding.text = string.Format(TextConstants.TREASURE(), CommonHelper.getCityBuildingsByType(10).Count);
            storeBuilding.text = string.Format(TextConstants.STORE(), CommonHelper.getCityBuildingsByType(6).Count);
            storeAmbar.text = string.Format(TextConstants.GARNARY(), CommonHelper.getCityBuildingsByType(26).Count);
            
            storeBaseCount.text = getStoreBase().ToString();
            storeBuildCount.text = getStore(6).ToString();
            storeAmbarCount.text = getStore(26).ToString();
            int hourAmount = 0;
            int incomeFromBuildings;
            int incomeUpkeep;
            int incomeTotal;
            int totalProduct;
            CommonConstants.ProductivityType productionType = CommonConstants.productivityType.get(5);
            int upkeep = GameState.currentCity.productivity[productionType];

            // The total-production color is reset on every update, so a red set by an earlier food
            // view does not stay. Only the food branch can turn it red again.
            productionTotalCount.color = CommonHelper.convertColor(43, 24, 5);
            switch (res)
            {
                //food
                case 2005:
                    // Food: producers are type 2 buildings and the support bonus comes from type
                    // 15 buildings. The title clamps stored food at 0 with Math.Max, so a deficit
                    // never shows as a negative stock.
                    buildingList = CommonHelper.getCityBuildingsByType(2);
                    // Fires the food icon's UITumbler click, so the icon row matches the resource
                    // on display even when the panel was opened by code.
                    food.GetComponent<UITumbler>().OnClick();
                    title.text = string.Format(TextConstants.FOOD_COUNT(), Math.Max(0, GameState.currentCity.StoredFood), GameState.currentCity.MaxFood);
                    mainBuilding.text = TextConstants.FARM() + " (" + buildingList.Count.ToString() + " " + TextConstants.SHT() + ")";
                    secondBuilding.text = TextConstants.MILL();
                    subscr.text = TextConstants.SUBSCRIPTION_COLON() + TextConstants.PREMIUM_FOOD();
                    science.text = TextConstants.SCIENCE_COLON() + TextConstants.SCIENCE_FOOD();
                    // Only food shows the room and the two upkeep rows. Each other branch hides
                    // them again, so switching from food to another resource does not leave them
                    // visible.
                    NGUITools.SetActive(science.gameObject, true);
                    NGUITools.SetActive(scienceCount.gameObject, true);
                    NGUITools.SetActive(room.gameObject, true);
                    NGUITools.SetActive(roomCount.gameObject, true);
                    NGUITools.SetActive(cityUpkeepCount.gameObject, true);
                    NGUITools.SetActive(armyUpkeepCount.gameObject, true);
                    NGUITools.SetActive(cityUpkeep, true);
                    NGUITools.SetActive(armyUpkeep, true);

                    // A subscription bonus below 11 percent replaces the subscription caption with
                    // the online-bonus caption. The percent row still shows the value: 10 gives
                    // the online caption with "10 %".
                    tempSubscribeBonus = getSubscribeBonus(8);
                    if (tempSubscribeBonus < 11)
                    {
                        subscr.text = TextConstants.ONLINE_BONUS();
                    }

                    // Hourly output is the sum of each producer's base amount, cast to int per
                    // building, times the server speed. Two farms with 12.5 and 10 give 12 + 10 =
                    // 22, and at speed 2 the row shows 44.
                    foreach (ObjectPosition cur in buildingList)
                        hourAmount += (int)GameState.buildingProductivity[cur.getBuildingInfo().buildingId].amount;
                    hourAmount *= GameState.serverSpeed;

                    incomeFromBuildings = getBuildingUpkeep();
                    // Army upkeep is whatever remains of the city's total upkeep after building
                    // upkeep. A total of 120 with 30 from buildings shows "-30" for the city and
                    // "-90" for the army.
                    incomeUpkeep = (int)GameState.currentCity.upkeep - incomeFromBuildings;

                    mainBuildingCount.text = hourAmount.ToString() + " " + TextConstants.SPACE_IN_HOUR();
                    secondBuildingCount.text = getBuildingBonus(15) + " %";
                    subscrCount.text = tempSubscribeBonus + " %";
                    roomCount.text = getRoomBonus(8) + " %";
                    cityUpkeepCount.text = "-" + incomeFromBuildings + " " + TextConstants.SPACE_IN_HOUR();
                    armyUpkeepCount.text = "-" + incomeUpkeep + " " + TextConstants.SPACE_IN_HOUR();
                    scienceCount.text = getScienceBonus(12, SPECIFIC_FOOD) + " %";
                    subsCount.text = getSubscribeBonus(12) + " %";
                    // The net rate comes from the city's resProductivity for item 2005. Only this
                    // branch compares it with zero and turns the label red.
                    incomeTotal = GameState.currentCity.resProductivity.get(CommonConstants.items.get(2005));
                    productionTotalCount.text = incomeTotal + " " + TextConstants.SPACE_IN_HOUR();
                    if (incomeTotal < 0)
                        productionTotalCount.color = CommonHelper.convertColor(255, 0, 0); 

                    // The storage total is MaxFood raised by the science and type 12 subscription
                    // percents. Dividing by 100.0 keeps the fraction: 10000 with 10 and 5 percent
                    // gives 10000 + 10000 × 0.15 = 11500, truncated to int.
                    totalProduct = (int)(GameState.currentCity.MaxFood + GameState.currentCity.MaxFood * ((getScienceBonus(12, SPECIFIC_FOOD) + getSubscribeBonus(12)) / 100.0));
                    storeTotalCount.text = totalProduct.ToString();
                    break;

                //stone
                case 2003:
                    // Stone: producers are type 3 buildings and the support bonus comes from type
                    // 17. The stored amount in the title is not clamped, and the room and upkeep
                    // rows are hidden.
                    buildingList = CommonHelper.getCityBuildingsByType(3);
                    stone.GetComponent<UITumbler>().OnClick();
                    title.text = string.Format(TextConstants.STONE_COUNT(), GameState.currentCity.StoredStone, GameState.currentCity.MaxStone);
                    mainBuilding.text = TextConstants.STONE_MINE() + " (" + buildingList.Count.ToString() + " " + TextConstants.SHT() + ")";
                    secondBuilding.text = TextConstants.STONECUTTER();
                    subscr.text = TextConstants.SUBSCRIPTION_COLON() + TextConstants.PREMIUM_STONE();
                    science.text = TextConstants.SCIENCE_COLON() + TextConstants.SCIENCE_STONE();
                    NGUITools.SetActive(science.gameObject, true);
                    NGUITools.SetActive(scienceCount.gameObject, true);
                    NGUITools.SetActive(room.gameObject, false);
                    NGUITools.SetActive(roomCount.gameObject, false);
                    NGUITools.SetActive(cityUpkeepCount.gameObject, false);
                    NGUITools.SetActive(armyUpkeepCount.gameObject, false);
                    NGUITools.SetActive(cityUpkeep, false);
                    NGUITools.SetActive(armyUpkeep, false);
                    // Type 6 is the subscription bonus for stone. Below 11 percent the online
                    // caption is shown, as for food.
                    tempSubscribeBonus = getSubscribeBonus(6);
                    if (tempSubscribeBonus < 11)
                    {
                        subscr.text = TextConstants.ONLINE_BONUS();
                    }


                    // Same per-building truncation and server-speed scaling as the food branch.
                    foreach (ObjectPosition cur in buildingList)
                        hourAmount += (int)GameState.buildingProductivity[cur.getBuildingInfo().buildingId].amount;
                    hourAmount *= GameState.serverSpeed;

                    mainBuildingCount.text = hourAmount.ToString() + " " + TextConstants.SPACE_IN_HOUR();
                    secondBuildingCount.text = getBuildingBonus(17) + " %";
                    subscrCount.text = tempSubscribeBonus + " %";
                    scienceCount.text = getScienceBonus(12, SPECIFIC_STONE) + " %";
                    subsCount.text = getSubscribeBonus(12) + " %";
                    productionTotalCount.text = GameState.currentCity.resProductivity.get(CommonConstants.items.get(2003)) + " " + TextConstants.SPACE_IN_HOUR();
                    // The stone storage total adds the type 12 subscription and stone science
                    // percents to MaxStone, using floating division before the int cast.
                    storeTotalCount.text = ((int)(GameState.currentCity.MaxStone + GameState.currentCity.MaxStone * ((getSubscribeBonus(12) + getScienceBonus(12, SPECIFIC_STONE)) / 100.0))).ToString();
                    break;

                //iron
                case 2004:
                    // Iron: producers are type 4 buildings, the support bonus comes from type 18,
                    // and the subscription bonus is type 7. Room and upkeep rows are hidden, the
                    // upkeep ones further down the branch.
                    buildingList = CommonHelper.getCityBuildingsByType(4);
                    iron.GetComponent<UITumbler>().OnClick();
                    title.text = string.Format(TextConstants.IRON_COUNT(), GameState.currentCity.StoredIron, GameState.currentCity.MaxIron);
                    mainBuilding.text = TextConstants.MINE() + " (" + buildingList.Count.ToString() + " " + TextConstants.SHT() + ")";
                    secondBuilding.text = TextConstants.SMELTERY();
                    subscr.text = TextConstants.SUBSCRIPTION_COLON() + TextConstants.PREMIUM_IRON();
                    science.text = TextConstants.SCIENCE_COLON() + TextConstants.SCIENCE_IRON();
                    NGUITools.SetActive(science.gameObject, true);
                    NGUITools.SetActive(scienceCount.gameObject, true);
                    NGUITools.SetActive(room.gameObject, false);
                    NGUITools.SetActive(roomCount.gameObject, false);
                    tempSubscribeBonus = getSubscribeBonus(7);
                    if (tempSubscribeBonus < 11)
                    {
                        subscr.text = TextConstants.ONLINE_BONUS();
                    }

                    // Hourly iron output is summed per building with int truncation, then scaled
                    // by server speed.
                    foreach (ObjectPosition cur in buildingList)
                        hourAmount += (int)GameState.buildingProductivity[cur.getBuildingInfo().buildingId].amount;
                    hourAmount *= GameState.serverSpeed;

                    mainBuildingCount.text = hourAmount.ToString() + " " + TextConstants.SPACE_IN_HOUR();
                    secondBuildingCount.text = getBuildingBonus(18) + " %";
                    subscrCount.text = tempSubscribeBonus + " %";
                    NGUITools.SetActive(cityUpkeepCount.gameObject, false);
                    NGUITools.SetActive(armyUpkeepCount.gameObject, false);
                    NGUITools.SetActive(cityUpkeep, false);
                    NGUITools.SetActive(armyUpkeep, false);

                    scienceCount.text = getScienceBonus(12, SPECIFIC_IRON) + " %";
                    subsCount.text = getSubscribeBonus(12) + " %";
                    productionTotalCount.text = GameState.currentCity.resProductivity.get(CommonConstants.items.get(2004)) + " " + TextConstants.SPACE_IN_HOUR();
                    // Iron storage total is MaxIron raised by the type 12 subscription and iron
                    // science percents.
                    storeTotalCount.text = ((int)(GameState.currentCity.MaxIron + GameState.currentCity.MaxIron * ((getSubscribeBonus(12) + getScienceBonus(12, SPECIFIC_IRON)) / 100.0))).ToString();
                    break;

                //wood
                case 2002:
                    // Wood: producers are type 1 buildings, the support bonus comes from type 16,
                    // and the subscription bonus is type 5.
                    buildingList = CommonHelper.getCityBuildingsByType(1);
                    wood.GetComponent<UITumbler>().OnClick();
                    title.text = string.Format(TextConstants.WOOD_COUNT(), GameState.currentCity.StoredWood, GameState.currentCity.MaxWood);
                    mainBuilding.text = TextConstants.WOODCUTTER() + " (" + buildingList.Count.ToString() + " " + TextConstants.SHT() + ")";
                    secondBuilding.text = TextConstants.SAWMILL();
                    subscr.text = TextConstants.SUBSCRIPTION_COLON() + TextConstants.PREMIUM_WOOD();
                    science.text = TextConstants.SCIENCE_COLON() + TextConstants.SCIENCE_WOOD();
                    NGUITools.SetActive(science.gameObject, true);
                    NGUITools.SetActive(scienceCount.gameObject, true);
                    NGUITools.SetActive(room.gameObject, false);
                    NGUITools.SetActive(roomCount.gameObject, false);

                    tempSubscribeBonus = getSubscribeBonus(5);
                    if (tempSubscribeBonus < 11)
                    {
                        subscr.text = TextConstants.ONLINE_BONUS();
                    }

                    // Hourly wood output is built the same way: truncated per building, then
                    // multiplied by server speed.
                    foreach (ObjectPosition cur in buildingList)
                        hourAmount += (int)GameState.buildingProductivity[cur.getBuildingInfo().buildingId].amount;
                    hourAmount *= GameState.serverSpeed;

                    mainBuildingCount.text = hourAmount.ToString() + " " + TextConstants.SPACE_IN_HOUR();
                    secondBuildingCount.text = getBuildingBonus(16) + " %";
                    subscrCount.text = tempSubscribeBonus + " %";
                    NGUITools.SetActive(cityUpkeepCount.gameObject, false);
                    NGUITools.SetActive(armyUpkeepCount.gameObject, false);
                    NGUITools.SetActive(cityUpkeep, false);
                    NGUITools.SetActive(armyUpkeep, false);

                    scienceCount.text = getScienceBonus(12, SPECIFIC_WOOD) + " %";
                    subsCount.text = getSubscribeBonus(12) + " %";
                    productionTotalCount.text = GameState.currentCity.resProductivity.get(CommonConstants.items.get(2002)) + " " + TextConstants.SPACE_IN_HOUR();
                    // Wood storage total is MaxWood raised by the type 12 subscription and wood
                    // science percents.
                    storeTotalCount.text = ((int)(GameState.currentCity.MaxWood + GameState.currentCity.MaxWood * ((getSubscribeBonus(12) + getScienceBonus(12, SPECIFIC_WOOD)) / 100.0))).ToString();
                    break;

                    //silver
                case 2008:
                    // Silver: producers are type 31 buildings, the support bonus comes from type
                    // 29, and the subscription bonus is type 33. The science, room and upkeep rows
                    // are all hidden, so scienceCount is not written here.
                    buildingList = CommonHelper.getCityBuildingsByType(31);
                    silver.GetComponent<UITumbler>().OnClick();
                    title.text = string.Format(TextConstants.SILVER_COUNT(), GameState.currentCity.StoredSilver, GameState.currentCity.MaxSilver);
                    mainBuilding.text = TextConstants.COACHING_INN() + " (" + buildingList.Count.ToString() + " " + TextConstants.SHT() + ")";
                    secondBuilding.text = TextConstants.TAVERN();
                    subscr.text = TextConstants.SUBSCRIPTION_COLON() + TextConstants.PREMIUM_SILVER();
                    NGUITools.SetActive(science.gameObject, false);
                    NGUITools.SetActive(scienceCount.gameObject, false);
                    NGUITools.SetActive(room.gameObject, false);
                    NGUITools.SetActive(roomCount.gameObject, false);
                    NGUITools.SetActive(cityUpkeepCount.gameObject, false);
                    NGUITools.SetActive(armyUpkeepCount.gameObject, false);
                    NGUITools.SetActive(cityUpkeep, false);
                    NGUITools.SetActive(armyUpkeep, false);

                    tempSubscribeBonus = getSubscribeBonus(33);
                    if (tempSubscribeBonus < 11)
                    {
                        subscr.text = TextConstants.ONLINE_BONUS();
                    }

                    // Hourly silver output uses the same per-building truncation and server-speed
                    // scaling.
                    foreach (ObjectPosition cur in buildingList)
                        hourAmount += (int)GameState.buildingProductivity[cur.getBuildingInfo().buildingId].amount;
                    hourAmount *= GameState.serverSpeed;

                    mainBuildingCount.text = hourAmount.ToString() + " " + TextConstants.SPACE_IN_HOUR();
                    secondBuildingCount.text = getBuildingBonus(29) + " %";
                    subscrCount.text = tempSubscribeBonus + " %";
                    subsCount.text = getSubscribeBonus(12) + " %";
                    productionTotalCount.text = GameState.currentCity.resProductivity.get(CommonConstants.items.get(2008)) + " " + TextConstants.SPACE_IN_HOUR();
                    // Silver storage grows only by the type 12 subscription percent, with float
                    // division by 100f: MaxSilver 2000 at 10 percent gives 2200.
                    storeTotalCount.text = ((int)(GameState.currentCity.MaxSilver + GameState.currentCity.MaxSilver * (getSubscribeBonus(12) / 100f))).ToString();
                    break;
            }


            // The treasury rows do not depend on res. Each type 10 building adds its level's
            // specific value, truncated per building, and the base is added: two treasuries of
            // 20000 each show 40000, and the total is 90000.
            int treasureTotalBonus = 0;
            treasureBaseCount.text = getTreasureBase().ToString();

            foreach (ObjectPosition cur in CommonHelper.getCityBuildingsByType(10))
                treasureTotalBonus += (int)(cur.baseObject.buildingInfo[cur.buildingLevel].specific);

            treasureBuildingCount.text = treasureTotalBonus.ToString();
            treasuryTotalCount.text = (treasureTotalBonus + getTreasureBase()).ToString();
        }

    }

}
