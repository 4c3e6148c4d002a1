/*
 * Shows the speed-up window for one running timed action: a building upgrade, demolition or
 * restore, a science study, a room upgrade, a troop recruitment or an army march, chosen by the
 * type code given to show. show stores the type and id and calls update. update finds the matching
 * running item, fills the header label and progress bar through setProgress, then builds one card
 * per purchasable acceleration item. The item found is kept in a field that createCard reads when
 * wiring its buttons, so cards are built only after that lookup succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    public class AccelerateControl : AnimatedControlWithHeader
    {
        UILabel title;
        UILabel tab1Text;

        GameObject baseCard;
        GameObject gridGo;

        UIGrid grid;

        GameObject finishBtn;
        UILabel finishCost;

        GameObject progressFrame;
        UIProgress progress;
        UICountDown progressTime;

        /// <summary>
        /// Acceleration items shown as cards, keyed by item id; rebuilt from
        /// GameState.dicPremiumItems on every update.
        /// </summary>
        Dictionary<int, PremiumItem> timers;

        /// <summary>
        /// Card instances created by update; clear() destroys the ones listed here.
        /// </summary>
        List<GameObject> timersGo = new List<GameObject>();

        /// <summary>
        /// Selects which collection update searches: 1 the building queue, 6 the building destroy
        /// queue, 2 science events, 5 room events, 3 unit production, 4 army movements, 7 a map
        /// object.
        /// </summary>
        int type;
        /// <summary>
        /// Id of the item to find; its meaning follows type: a building location, a building id in
        /// the destroy queue, a science id, a room id, a production id, an army id or a map object
        /// id.
        /// </summary>
        int locationId;

        /// <summary>
        /// Running item found by the last lookup for its type; createCard reads the field matching
        /// type to get the id for its click handlers. Types 1 and 6 both store into be.
        /// </summary>
        City.BuildingQueueElement be;
        BuildScienceEvent bs;
        BuildRoomEvent br;
        UnitProduction up;
        Army ar;

        public AccelerateControl()
        {

            // Every widget is resolved once by child name. Header1 is also used by
            // AchivmentsControl, so the title and tab label are rewritten on each show.
            cntrl = ControlCollection.getInstance().getNamedGO("Accelerate");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            tab1Text = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
        
            finishBtn = ControlCollection.getControlChildByName(cntrl, "Finish");
            finishCost = ControlCollection.getControlChildByName(finishBtn, "Cost").GetComponent<UILabel>();

            progressFrame = ControlCollection.getControlChildByName(cntrl, "ProgressFrame");
            progress = ControlCollection.getControlChildByName(progressFrame, "Progress").GetComponent<UIProgress>();
            progressTime = ControlCollection.getControlChildByName(progressFrame, "ProgressTime").GetComponent<UICountDown>();

            gridGo = ControlCollection.getControlChildByName(cntrl, "Grid");
            grid = gridGo.GetComponent<UIGrid>();
            // Template card kept in the scene; createCard clones it for each item.
            baseCard = ControlCollection.getControlChildByName(cntrl, "Card");
           
        }

        public void show(IClick myClick, IClick parentClick,int type, int locationId)
        {
            // Type and id must be stored before the base show and update, because update
            // dispatches on them.
            this.type = type;
            this.locationId = locationId;

            show(myClick, parentClick, 10);
            setHeader();
            
            // hide switches this tab label off again.
            NGUITools.SetActive(tab1Text.gameObject, true);
            update();

            
        }

        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            title.text = TextConstants.ACCELERATE();
        }

        /// <summary>
        /// Rebuilds the whole window: old cards are destroyed, the progress part is refilled for
        /// the current type, then new cards are added. Each call re-reads the queues, so once the
        /// item has left its queue the next call closes the window instead.
        /// </summary>
        public override void update()
        {
            clear();
            grid.clear();
            switch (type)
            {
                case 1:
                    // On failure the lookup has already called hide; with a parent click the
                    // parent view takes over, otherwise ControlHelper restores the normal state.
                    // Every type except 3 follows this pattern.
                    if (!setProgressForBuildingQueue())
                    {
                        if (parentClick != null) parentClick.onClick();
                        else
                        {
                            hide();
                            ControlHelper.showNormalState();
                        }
                        return;
                    }
                 
                    break;
                case 6:
                    if (!setProgressForBuildingDestroyQueue())
                    {
                        if (parentClick != null) parentClick.onClick();
                        else
                        {
                            hide();
                            ControlHelper.showNormalState();
                        }
                        return;
                    }
                    break;
                case 2:
                    if (!setProgressForScienceQueue())
                    {
                        if (parentClick != null) parentClick.onClick();
                        else
                        {
                            hide();
                            ControlHelper.showNormalState();
                        }
                        return;
                    }
                    break;
                case 5:
                    if (!setProgressForRoomQueue())
                    {
                        if (parentClick != null) parentClick.onClick();
                        else
                        {
                            hide();
                            ControlHelper.showNormalState();
                        }
                        return;
                    }
                    break;
                // The troop case ignores parentClick and always hides and restores the normal
                // state on failure.
                case 3:
                    if (!setProgressForTroopQueue())
                    {
                        hide();
                        ControlHelper.showNormalState();
                        return;
                    }
                    break;
                case 4:
                    if (!setProgressForArmy())
                    {
                        if (parentClick != null) parentClick.onClick();
                        else
                        {
                            hide();
                            ControlHelper.showNormalState();
                        }
                        return;
                    }
                    break;
                case 7:
                    if (!setProgressForBuildingRestore())
                    {
                        if (parentClick != null) parentClick.onClick();
                        else
                        {
                            hide();
                            ControlHelper.showNormalState();
                        }
                        return;
                    }
                    break;
            }

            // Built only after the switch succeeds, because createCard needs the item field set by
            // the lookup.
            timers = createTimersList(GameState.dicPremiumItems);

            

            foreach (PremiumItem pi in timers.Values)
            {
                // Each card is already a fresh clone, so it is parented under the grid without
                // another instantiation, then tracked for clear().
                GameObject go = NGUITools.AddChildWithoutInstantiating(gridGo, createCard(pi));
                NGUITools.SetActive(go, true);
                timersGo.Add(go);
            }

           
            NGUITools.SetActive(gridGo, true);
            // Lays the new cards out; doAfterAnimation repeats the same call.
            gridGo.GetComponent<UIGrid>().Reposition();
        }

        public override void doAfterAnimation()
        {
            gridGo.GetComponent<UIGrid>().Reposition();
        }

        public override void hide()
        {
            // tab1Text is switched off here because show switched it on.
            base.hide(1);

            NGUITools.SetActive(tab1Text.gameObject, false);
            timersGo.Clear();
            
            clear();
        }

        
        /// <summary>
        /// Clones the template card for one acceleration item. Use is shown when the user owns at
        /// least one, otherwise Buy with the item's price. Both buttons get an IAccelerateClick for
        /// the current item; the Buy one passes an extra true flag.
        /// </summary>
        private GameObject createCard(PremiumItem pi) {

            GameObject card = UnityEngine.Object.Instantiate(baseCard) as GameObject;

            GameObject icon = ControlCollection.getControlChildByName(card, "Image");
            UILabel description = ControlCollection.getControlChildByName(card,"Description").GetComponent<UILabel>();
            UILabel count = ControlCollection.getControlChildByName(card,"Count").GetComponent<UILabel>();
            
            GameObject useButton = ControlCollection.getControlChildByName(card,"Use");
            // Suffixing the item id gives each card's buttons distinct names; item 12 yields
            // Use_12 and Buy_12.
            useButton.name = "Use_" + pi.id;
            GameObject buyButton = ControlCollection.getControlChildByName(card, "Buy");
            buyButton.name = "Buy_" + pi.id;
            UILabel cost = ControlCollection.getControlChildByName(buyButton,"Cost").GetComponent<UILabel>();
            
            // Owned count comes from the first entry in the user's premium items that equals this
            // item; it stays 0 when none does.
            int countHave = 0;
            foreach (UserPremiumItem upi in GameState.currentUser.premiumItems)
            {
                if (upi.item.Equals(pi))
                {
                    countHave = upi.count; break;
                }
            }
            if (countHave == 0)
            {
                NGUITools.SetActive(useButton, false);
                NGUITools.SetActive(buyButton, true);
                // The label shows the item's own cost, while the affordability check below uses
                // the timer award's cost.
                cost.text = pi.cost.ToString();
            }
            else
            {
                NGUITools.SetActive(useButton, true);
                NGUITools.SetActive(buyButton, false);
                
            }

            // The cast expects each listed item to carry a timer award; its id is passed to every
            // click handler below.
            Timers timer = (Timers)pi.getAwardByType("timer");

            // Maps the window type to the action code given to IAccelerateClick: 1 becomes 0, 5
            // becomes 1, 3 becomes 4, 4 becomes 3, and 2, 6 and 7 stay. The id is the queue id for
            // building, science and room items, the production or army id for troops and armies,
            // and locationId for restores.
            switch (type)
            {
                case 1:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(0, be.queueId, GameState.currentCity.id, timer.id,useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(0, be.queueId, GameState.currentCity.id, timer.id,true,buyButton));
                break;
                case 6:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(6, be.queueId, GameState.currentCity.id, timer.id, useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(6, be.queueId, GameState.currentCity.id, timer.id, true, buyButton));
                    break;
                case 2:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(2, bs.queueId, GameState.currentCity.id, timer.id,useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(2, bs.queueId, GameState.currentCity.id, timer.id, true, buyButton));
                break;
                case 5:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(1, br.queueId, GameState.currentCity.id, timer.id, useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(1, br.queueId, GameState.currentCity.id, timer.id, true, buyButton));
                break;
                case 3:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(4, up.id, GameState.currentCity.id, timer.id, useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(4, up.id, GameState.currentCity.id, timer.id, true, buyButton));
                break;
                case 4:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(3, ar.id, GameState.currentCity.id, timer.id, useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(3, ar.id, GameState.currentCity.id, timer.id, true, buyButton));
                    break;

                case 7:
                    ControlCollection.setOnClick(useButton, new IAccelerateClick(7, locationId, GameState.currentCity.id, timer.id, useButton));
                    ControlCollection.setOnClick(buyButton, new IAccelerateClick(7, locationId, GameState.currentCity.id, timer.id, true, buyButton));
                    break;
            }

            // When the user lacks crystals for the timer, the Buy handler is replaced by one that
            // opens the small assistant window with a not-enough-crystals message and a bank
            // button. This also happens when Buy is hidden because the item is owned.
            if (!GameState.currentUser.moneyEnough(timer.cost))
            {
                AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                ControlCollection.setOnClick(buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(control, false)));
            }
                       
            description.text = pi.description;
            // The owned count is shown only when it is not zero.
            if (countHave != 0)
                count.text = String.Format(TextConstants.PREMIUM_ITEMS_COUNT_HAVE(), countHave.ToString());
            else
                count.text = String.Empty;

            ControlCollection.setControlImage(icon, pi.icon);
            
            return card;
        }

        /// <summary>
        /// Keeps only items whose canBuy and premium_accelerations both equal 1, keyed by item id;
        /// Dictionary.Add throws if two kept items share an id.
        /// </summary>
        private Dictionary<int, PremiumItem> createTimersList(Dictionary<int, PremiumItem> items)
        {
            Dictionary<int, PremiumItem> timers = new Dictionary<int, PremiumItem>();
            foreach (PremiumItem pi in items.Values)
            {
                if (pi.canBuy == 1 && pi.premium_accelerations == 1)
                {
                    timers.Add(pi.id, pi);
                }
            }

            return timers;
        }

        /// <summary>
        /// Takes the first upgrade queue entry at this location. startTime and finishTime are
        /// milliseconds read against the server clock and become whole seconds for the bar.
        /// Example: start 1,000,000, finish 1,600,000, now 1,300,000 gives full 600 and passed 300,
        /// so the countdown starts at 300 seconds.
        /// </summary>
        private bool setProgressForBuildingQueue()
        {

            
            be = null;
            foreach (City.BuildingQueueElement b in GameState.currentCity.buildingQueue)
            {
                if (b.locationId == locationId)
                {
                    be = b;
                    break;
                }
            }
            if (be != null)
            {
                ObjectPosition bp = GameState.currentCity.getBuildingByBuildingLocation(be.locationId);
                tab1Text.text = String.Format(TextConstants.UPGRADE_TO_LEVEL(), bp.baseObject.buildingName, bp.buildingLevel);
                // The millisecond difference is cast to int before the division, so it must fit in
                // an int.
                int passed = (int)(ServerTimer.getCurrentServerTime() - be.startTime) / 1000;
                int full = (int)(be.finishTime - be.startTime) / 1000;
                setProgress(full, passed, be.finishTime, 0, be.queueId);
            }
            else
            {
                // Hides here as well; update then decides whether the parent view takes over.
                hide();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Destroy queue entries are matched on buildingId, while the building for the label is
        /// then fetched by the entry's location.
        /// </summary>
        private bool setProgressForBuildingDestroyQueue()
        {


            be = null;
            foreach (City.BuildingQueueElement bdel in GameState.currentCity.buildingDestroyQueue)
            {
                if (bdel.buildingId == locationId)
                {
                    be = bdel;
                    break;
                }
            }
            if (be != null)
            {
                ObjectPosition bp = GameState.currentCity.getBuildingByBuildingLocation(be.locationId);
                tab1Text.text = TextConstants.DESTROING_COLON() + " " + bp.baseObject.buildingName;
                int passed = (int)(ServerTimer.getCurrentServerTime() - be.startTime) / 1000;
                int full = (int)(be.finishTime - be.startTime) / 1000;
                setProgress(full, passed, be.finishTime, 6, be.queueId);
            }
            else
            {
                hide();

                return false;
            }
            return true;
        }

        private bool setProgressForScienceQueue()
        {


            // Takes the first science event for this science id; the label name comes from
            // GameState.science under the same id.
            bs = null;
            foreach (BuildScienceEvent bsel in GameState.currentCity.scienceEvents.Values)
            {
                if (bsel.scienceId == locationId)
                {
                    bs = bsel;
                    break;
                }
            }


            if (bs != null)
            {
                tab1Text.text = TextConstants.STUDYING_COLON() + " " + GameState.science[bs.scienceId].name;
                int full = (int)(bs.finishTime - bs.startTime) / 1000;

                int passed = (int)(ServerTimer.getCurrentServerTime() - bs.startTime) / 1000;
                setProgress(full, passed, bs.finishTime, 2, bs.queueId);
            }
            else
            {
                hide();
                return false;
            }

            return true;
        }

        private bool setProgressForRoomQueue()
        {


            // Takes the first room event for this room; the label shows the name and level from
            // the room's record in GameState.rooms.
            br = null;
            foreach (BuildRoomEvent b in GameState.currentCity.roomEvents.Values)
            {
                if (b.roomId == locationId)
                {
                    br = b;
                    break;
                }
            }
            if (br != null)
            {
                Room r = GameState.rooms[br.roomId];
                tab1Text.text = String.Format(TextConstants.UPGRADE_TO_LEVEL(), r.name, r.level);
                int full = (int)(br.finishTime - br.startTime) / 1000;

                int passed = (int)(ServerTimer.getCurrentServerTime() - br.startTime) / 1000;
                setProgress(full, passed, br.finishTime, 1, br.queueId);
            }
            else
            {
                hide();

                return false;
            }

    
            return true;
        }

        /// <summary>
        /// Unlike the queues above, production times are in seconds: the server clock is divided by
        /// 1000 to get passed, and buildTime is multiplied by 1000 because setProgress takes a
        /// finish time in milliseconds. locationId serves as the queue id because it has just
        /// matched up.id.
        /// </summary>
        private bool setProgressForTroopQueue()
        {

            

            up = null;
            foreach (UnitProduction uel in GameState.currentCity.getUnitProductionQueue())
            {
                if (uel.id == locationId)
                {
                    up = uel;
                    break;
                }
            }

            
            if (up != null)
            {
                tab1Text.text = String.Format(TextConstants.RECRUITMENT_COLON(), GameState.troopShop[up.troopId].name, up.troopCount);
                // Example: globalStartTime 5000, buildTime 5600 and a clock of 5,300,000 ms give
                // full 600 and passed 300.
                int full = (int)(up.buildTime - up.globalStartTime);

                int passed = (int)(ServerTimer.getCurrentServerTime() / 1000L - up.globalStartTime);
                setProgress(full, passed, up.buildTime*1000, 4, locationId);
            }
            else
            {
                hide();

                return false;
            }
            return true;
        }

        private bool setProgressForArmy()
        {


            // Searches every movement list with no break, so if several armies share the id, the
            // last one found is kept.
            ar = null;
            foreach (List<Army> l in GameState.armyMovement.Values)
            {
                foreach (Army a in l)
                {
                    if (a.id == locationId)
                    {
                        ar = a;

                    }
                }
            }
            if (ar != null)
            {
                string progressText = string.Empty;
                // The destination coordinate packs both axes: the remainder by 10000 is x and the
                // quotient is y, so 2350417 prints as (417,235).
                string x = string.Empty + ar.destCityCoord % 10000;
                string y = string.Empty + ar.destCityCoord / 10000;

                // Mission types not listed here leave the label empty.
                switch (ar.missionType)
                {
                    case 1:
                        progressText = String.Format(TextConstants.PROGRESS_TEXT_CARNAGE_TO(), ar.destCityName + "(" + x + "," + y + ")");
                        break;
                    case 6:
                        progressText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_ATTACK(), ar.destCityName + "(" + x + "," + y + ")");
                        break;
                    case 3:
                        progressText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_REINFORCEMENT(), ar.destCityName + "(" + x + "," + y + ")");
                        break;
                    case 2:
                        progressText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_PLUNDER(), ar.destCityName + "(" + x + "," + y + ")");
                        break;
                    case 5:
                        progressText = String.Format(TextConstants.PROGRESS_TEXT_MOVEMENT_SCOUT(), ar.destCityName + "(" + x + "," + y + ")");
                        break;
                    case 4:
                        progressText = String.Format(TextConstants.COMEBACK_TO(), ar.destCityName + "(" + x + "," + y + ")");
                        break;


                }
                tab1Text.text = progressText;
                int full = (int)(ar.moveFinish - ar.moveStart) / 1000;

                int passed = (int)(ServerTimer.getCurrentServerTime() - ar.moveStart) / 1000;


                // The army id is passed as the queue id, as createCard does for type 4.
                setProgress(full, passed, ar.moveFinish, 3, ar.id);
            }
            else
            {
                hide();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the map object by id with no null check, so it must exist. Restore times are
        /// seconds, measured against CurrentServerTimeInSecond, and the finish time is scaled to
        /// milliseconds for setProgress.
        /// </summary>
        private bool setProgressForBuildingRestore()
        {
            ObjectPosition building = VisibleMap.instance().objects.getObjectById(locationId);

            // An object that is not destroyed has nothing to restore, so the window is hidden.
            if (!building.bParams.isDestroy)
            {
                hide();
                return false;
            }
            
            int full = (int)(building.bParams.timeToRestore - building.bParams.timeDestroy);
            
            int passed = (int)(ServerTimer.CurrentServerTimeInSecond - building.bParams.timeDestroy);


            setProgress(full, passed, building.bParams.timeToRestore * 1000, 7, locationId);
            tab1Text.text = TextConstants.RECOVERY_COLON() + " " + building.baseObject.buildingName;

            return true;
        }
        
        /// <summary>
        /// Starts the bar and the countdown from seconds, then prices the Finish button with the
        /// premium item CommonHelper.getNearestTimer picks for the remaining milliseconds. When it
        /// returns null, the Finish button keeps the cost text and handler it had before.
        /// </summary>
        private void setProgress(int full, int passed, long finishTime, int action,  int queueId)
        {
            progress.full = full;
            progress.passed = passed;
            // The countdown starts from the seconds left; full 600 and passed 250 give 350.
            progressTime.time = progress.full - progress.passed;
            progressTime.start();
            progress.start();

            long currentTime = ServerTimer.getCurrentServerTime();
            long remain = finishTime - currentTime;
            PremiumItem nearestTimer = CommonHelper.getNearestTimer(remain);

            if (nearestTimer != null)
            {
                Timers timer = (Timers)nearestTimer.getAwardByType("timer");
                finishCost.text = nearestTimer.cost.ToString();


                // For science (action 2) with a parent click, the acceleration is wrapped in an
                // IBackClick that also gets this control and the parent click.
                if (action == 2 && parentClick != null) {
                    ControlCollection.setOnClick(finishBtn, new IBackClick(this, parentClick, new IAccelerateClick(action, queueId, GameState.currentCity.id, timer.id, true, finishBtn)));
                } else {
                    ControlCollection.setOnClick(finishBtn, new IAccelerateClick(action, queueId, GameState.currentCity.id, timer.id,true,finishBtn));
                }

                // Same shortfall rule as in createCard: the Finish handler is swapped for the
                // assistant window prompt.
                if (!GameState.currentUser.moneyEnough(timer.cost))
                {
                    AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                    ControlCollection.setOnClick(finishBtn, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(control, false)));
                }
            }
        }

        /// <summary>
        /// Destroys every card object currently listed in timersGo.
        /// </summary>
        private void clear()
        {
            foreach (GameObject go in timersGo)
                NGUITools.Destroy(go);
        }

       
    }

    

    
}
