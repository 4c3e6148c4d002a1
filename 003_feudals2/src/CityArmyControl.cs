/*
 * A city-army window that shows a city's troops as cards in a scrolling grid, with attack, defence
 * and upkeep totals and a selection mode that uses a tumbler on each card. The constructor looks
 * up the scene objects once. show hides three other windows, opens this one, builds the header and
 * calls update. update runs the coroutine update2, which waits, rebuilds the scroll content from
 * template objects, merges troop counts and then leaves selection mode. viewMode is read by
 * setHeader, update2 and EditModeOff, so it should be set before show; getCheckedTroops reads the
 * tumblers created by the most recent update2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SynelixFeudals;

namespace feudals2
{
    class CityArmyControl: AnimatedControlWithHeader
    {
        const int UNITS_IN_ROW = 5; //Количество юнитов в одной строке
        const int DELTA = 45;

        /// <summary>
        /// Template for every unit card; its sprite's width and height also become the grid cell
        /// size.
        /// </summary>
        GameObject unitCard;

        GameObject scroll;
        UIApexSlider mainApexScroll;
        UIScrollView mainScrollView;
        UIPanel mainPanel;

        GameObject statusBar;
        UILabel atkCount;
        UILabel defCount;
        UILabel upkeepCount;

        /// <summary>
        /// The three template objects below are instantiated anew on every update2 call.
        /// </summary>
        GameObject buttonsBlockPrefab;

        GameObject gridGoPrefab;

        GameObject emptyBoxPrefab;

        /// <summary>
        /// These button references are re-pointed at the children of the newest buttons block on
        /// every update2 call, so EditModeOn and EditModeOff always act on the block currently
        /// shown.
        /// </summary>
        GameObject sendToShelter;
        GameObject sendToGarrison;
        GameObject send;
        GameObject closeSendingMode;
        GameObject openGarrison;
        GameObject reinforce;

        UILabel isEmpty;

        /// <summary>
        /// Holds one tumbler per card built by the last update2 and is cleared at the start of each
        /// rebuild; each tumbler's ApexLinkSaver keeps the Troop shown on its card.
        /// </summary>
        List<GameObject> tumblers;

        public int viewMode; //0 - garrison, 1- shelter, 2 - all units of the city including reinforcements

        /// <summary>
        /// cntrl must be assigned first, because the Scroll lookup below searches under it.
        /// </summary>
        public CityArmyControl()
        {
            //Get objects
            cntrl = ControlCollection.getInstance().getNamedGO("CityArmy");
            header = ControlCollection.getInstance().getNamedGO("Header3");


            unitCard = getChildByName("UnitCard");


            scroll = ControlCollection.getControlChildByName(cntrl, "Scroll");
            mainScrollView = scroll.GetComponent<UIScrollView>();
            mainApexScroll = scroll.GetComponent<UIApexSlider>();
            mainPanel = scroll.GetComponent<UIPanel>();


            statusBar = getChildByName("StatusBar");
            atkCount = ControlCollection.getControlChildByName(statusBar, "AtkCount").GetComponent<UILabel>();
            defCount = ControlCollection.getControlChildByName(statusBar, "DefCount").GetComponent<UILabel>();
            upkeepCount = ControlCollection.getControlChildByName(statusBar, "UpkeepCount").GetComponent<UILabel>();

            buttonsBlockPrefab = getChildByName("Buttons");
            emptyBoxPrefab = getChildByName("EmptyBox");
            gridGoPrefab = getChildByName("Grid");

            isEmpty = getChildByName("IsEmpty").GetComponent<UILabel>();

            tumblers = new List<GameObject>();


            CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
        }

        /// <summary>
        /// The header tab index passed to selectHeader counts from 1 in the texts array. For
        /// example, viewMode 0 selects 2, which is GARRISON; viewMode 1 selects 3, which is
        /// SHELTER; viewMode 2 selects 3, which is UNITS, and that tab has a null click.
        /// </summary>
        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            if (viewMode == 2)
            {
                
                string[] texts = { TextConstants.INFO(), TextConstants.HOUSES(), TextConstants.UNITS() };

                IClick[] clicks = {
                                    new IOpenCityInfoClick(parentClick, GameState.currentCity.id, 11),
                                    new IOpenCityInfoCategoryClick(parentClick, 1, 11),
                                    null
                                  };

                ControlHelper.setHeader(header, GameState.currentCity.name, texts, clicks);
                ControlHelper.selectHeader(header, 3);
            }else
            {

                string[] texts = { TextConstants.RECRUITMENT_OF_TROOPS(), TextConstants.GARRISON(), TextConstants.SHELTER() };

                IClick[] clicks = {
                                    new IOpenTroopBuyWindowClick(parentClick, 1, 4, 11),
                                    new IOpenArmyCityWindowClick(parentClick, 0, 11),
                                    new IOpenArmyCityWindowClick(parentClick, 1, 11)
                                  };

                ControlHelper.setHeader(header, TextConstants.ARMY_IN_CITY(), texts, clicks);


                if (viewMode == 0)
                {
                    ControlHelper.selectHeader(header, 2);
                }
                else
                {
                    ControlHelper.selectHeader(header, 3);
                }
            }
        }


        /// <summary>
        /// The UnitBuy, CityInfo1 and CityInfoCategory windows are hidden before base.show opens
        /// this one. Each cast throws if that named control is not an AnimatedControlWithHeader.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, int showType)
        {
            
            AnimatedControlWithHeader uie = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UnitBuy");
            uie.hide(2);
            AnimatedControlWithHeader cie = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CityInfo1");
            cie.hide(2);
            AnimatedControlWithHeader cic = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CityInfoCategory");
            cic.hide(2);


            base.show(myClick, parentClick, showType);

            setHeader();

            update();
        }

        /// <summary>
        /// Runs the rebuild as a coroutine on API.mainThread so that update2 can wait before it
        /// builds the content.
        /// </summary>
        public override void update()
        {
            API.mainThread.StartCoroutine(update2());
        }


        public System.Collections.IEnumerator update2()
        {
            // Delays the rebuild by the window animation duration plus 100 before any object is
            // created.
            yield return new WaitForTime(GameState.windowAnimDurationMillis + 100);
            GameObject emptyBox = GameObject.Instantiate(emptyBoxPrefab) as GameObject;

            GameObject gridGo = GameObject.Instantiate(gridGoPrefab) as GameObject;
            UIGrid grid = gridGo.GetComponent<UIGrid>();
            UISprite gridSprite = gridGo.GetComponent<UISprite>();

            GameObject buttonsBlock = GameObject.Instantiate(buttonsBlockPrefab) as GameObject;
            sendToShelter = ControlCollection.getControlChildByName(buttonsBlock, "SendToShelter");
            sendToGarrison = ControlCollection.getControlChildByName(buttonsBlock, "SendToGarrison");
            send = ControlCollection.getControlChildByName(buttonsBlock, "Send");
            closeSendingMode = ControlCollection.getControlChildByName(buttonsBlock, "CloseSendingMode");
            openGarrison = ControlCollection.getControlChildByName(buttonsBlock, "OpenGarrison");
            reinforce = ControlCollection.getControlChildByName(buttonsBlock, "Reinforce");

            // Removes the blocks from the previous rebuild so that only the blocks built below are
            // listed.
            mainApexScroll.clear();
            mainApexScroll.init();

            tumblers.Clear();

            // Sets the initial button visibility for the mode. EditModeOff at the end sets it
            // again whenever at least one card was built.
            if (viewMode == 0)
            {
                NGUITools.SetActive(sendToShelter, true);
                NGUITools.SetActive(sendToGarrison, false);
                NGUITools.SetActive(openGarrison, false);
                NGUITools.SetActive(reinforce, false);
            }

            if (viewMode == 1)
            {
                NGUITools.SetActive(sendToGarrison, true);
                NGUITools.SetActive(sendToShelter, false);
                NGUITools.SetActive(openGarrison, false);
                NGUITools.SetActive(reinforce, false);
            }

            if (viewMode == 2)
            {
                NGUITools.SetActive(sendToGarrison, false);
                NGUITools.SetActive(sendToShelter, false);
                NGUITools.SetActive(openGarrison, true);
                NGUITools.SetActive(reinforce, true);
            }





            int atkPoints = 0;
            int defPoints = 0;
            int upkeepPoints = 0;

            int unitsCount = 0;


            // finalTroops keeps the first Troop object seen for each troopInfo.id, and totalCounts
            // sums the counts for that id across all sources. For example, a reinforcement with 10
            // of id 3 and a city stack with 5 of id 3 give totalCounts[3] = 15, with the
            // reinforcement's Troop stored.
            System.Collections.Generic.Dictionary<int, Troop> finalTroops = new System.Collections.Generic.Dictionary<int, Troop>();
            System.Collections.Generic.Dictionary<int, int> totalCounts = new System.Collections.Generic.Dictionary<int, int>();

            Troop value;
            if (viewMode == 2)
            {
                // Only in viewMode 2 are reinforcements merged, and only those stationed in the
                // current city. They are processed before the city's own troops, so their Troop
                // objects become the stored entries.
                foreach (Army reinf in GameState.reinforce)
                {
                    if (reinf.stationedCityId != GameState.currentCity.id)
                        continue;

                    foreach (Troop troop in reinf.troops)
                    {
                        if (finalTroops.TryGetValue(troop.troopInfo.id, out value))
                        {
                            totalCounts[troop.troopInfo.id] = totalCounts[troop.troopInfo.id] + troop.count;
                        }
                        else
                        {
                            finalTroops.Add(troop.troopInfo.id, troop);
                            totalCounts.Add(troop.troopInfo.id, troop.count);
                        }

                    }
                }
            }
            foreach (Troop troop in GameState.currentCity.troops.Values)
            {
                if (finalTroops.TryGetValue(troop.troopInfo.id, out value))
                {
                    totalCounts[troop.troopInfo.id] = totalCounts[troop.troopInfo.id] + troop.count;
                }
                else {
                    finalTroops.Add(troop.troopInfo.id, troop);
                    totalCounts.Add(troop.troopInfo.id, troop.count);
                }
            }


            // Each card is built from the stored Troop object, so its disposition, type and stats
            // come from that object.
            foreach (Troop troop in finalTroops.Values)
            {
                // In modes 0 and 1 only troops whose disposition equals viewMode pass; mode 2
                // keeps all.
                if (troop.disposition != viewMode && viewMode != 2) //не то поселение
                    continue;

                // Troops whose type is 10 get no card and add nothing to the totals or unitsCount.
                if (troop.troopInfo.type == 10)
                    continue;

                unitsCount++;
                // The shared Troop object from GameState briefly takes the merged total, so that
                // createCard and the totals below use it. It is restored at the end of the loop;
                // otherwise the stored count would be overwritten by the sum. The tumbler keeps
                // this same object, so getCheckedTroops returns troops with their own counts.
                var ownCount = troop.count;
                troop.count = totalCounts[troop.troopInfo.id];

                GameObject card = createCard(troop);      //Создается карточка юнита
                // The card was already instantiated in createCard, so it is attached to the grid
                // as it is.
                GameObject instCard = NGUITools.AddChildWithoutInstantiating(gridGo, card);

                GameObject tumbler = ControlCollection.getControlChildByName(instCard, "tumbler");
                tumbler.GetComponent<ApexLinkSaver>().SaveTroop = troop;

                tumblers.Add(tumbler);
                

                // Totals are weighted by the merged count. For example, attack 4 with 15 units
                // adds 60; defence adds the sum of the four defence stats times the count.
                atkPoints += troop.troopInfo.attack * troop.count;
                defPoints += (troop.troopInfo.defenceArch + troop.troopInfo.defenceCavalry + troop.troopInfo.defenceInfantry + troop.troopInfo.defenceMage) * troop.count;
                upkeepPoints += troop.troopInfo.upkeep * troop.count;
                troop.count = ownCount;
            }

            // With no cards, no block is added after the clear, so the scroll stays empty. Only
            // the message shows: empty text in mode 2, and all totals are zero.
            if (unitsCount == 0)
            {
                NGUITools.SetActive(buttonsBlock, false);
                NGUITools.SetActive(isEmpty.gameObject, true);

                if (viewMode == 0)
                {
                    isEmpty.text = TextConstants.GARRISON_IS_EMPTY();
                }
                else if (viewMode == 1)
                {
                    isEmpty.text = TextConstants.SHELTER_IS_EMPTY();
                }
                else
                    isEmpty.text = string.Empty;


                atkCount.text = "0";
                defCount.text = "0";
                upkeepCount.text = "0";
            }
            else
            {
                NGUITools.SetActive(buttonsBlock, true);
                NGUITools.SetActive(isEmpty.gameObject, false);

                // Float division makes the rounding up work. For example, 7 units gives ceil(7 /
                // 5.0) = 2 rows, while integer division would give 1. The grid sprite height is
                // then 2 × cellHeight.
                int rowCount = (int)Math.Ceiling(unitsCount / (float)UNITS_IN_ROW);
                grid.maxPerLine = UNITS_IN_ROW;
                grid.cellWidth = unitCard.GetComponent<UISprite>().width;
                grid.cellHeight = unitCard.GetComponent<UISprite>().height;

                gridSprite.height = (int)(grid.cellHeight * rowCount);

                atkCount.text = atkPoints.ToString();
                defCount.text = defPoints.ToString();
                upkeepCount.text = upkeepPoints.ToString();

                // The blocks are handed to the slider in this order: spacer, troop grid, buttons.
                mainApexScroll.addBlock(emptyBox, "EmptyBox");
                mainApexScroll.addBlock(gridGo, "Troops");
                NGUITools.SetActive(gridGo, true);

                gridGo.GetComponent<UIGrid>().Reposition();

                mainApexScroll.addBlock(buttonsBlock, "Buttons");

                mainScrollView.ResetPosition();

                // Click handlers are bound on every rebuild because the buttons belong to the new
                // block. Both transfer buttons enter edit mode with 1, and the close button uses
                // 0.
                ControlCollection.setOnClick(sendToShelter, new CityArmyEditModeClick(1));
                ControlCollection.setOnClick(sendToGarrison, new CityArmyEditModeClick(1));
                ControlCollection.setOnClick(send, new ISendArmyToClick());
                ControlCollection.setOnClick(closeSendingMode, new CityArmyEditModeClick(0));
                ControlCollection.setOnClick(openGarrison, new IOpenArmyCityWindowClick(myClick, 0, 11));
            }


            // Leaves the rebuilt view in normal mode, with tumblers, send and close hidden and the
            // buttons for the mode shown.
            EditModeOff();
        }




        /// <summary>
        /// Returns the stored Troop of every tumbler whose condition is true, in card order. The
        /// list is empty when no cards were built.
        /// </summary>
        public List<Troop>  getCheckedTroops()
        {
            List<Troop> troops = new List<Troop>();

            foreach (GameObject tumbler in this.tumblers)
            {
                if (tumbler.GetComponent<UITumbler>().condition==true)
                    troops.Add(tumbler.GetComponent<ApexLinkSaver>().SaveTroop);
            }

            return troops;
        }




        /// <summary>
        /// Does nothing when there are no cards. Otherwise it shows every tumbler, hides the mode
        /// buttons and shows only send and close.
        /// </summary>
        public void EditModeOn()
        {
            if (tumblers != null && tumblers.Count != 0)
            {
                foreach (GameObject tumbler in this.tumblers)
                {
                    NGUITools.SetActive(tumbler, true);
                }

                NGUITools.SetActive(sendToShelter, false);
                NGUITools.SetActive(sendToGarrison, false);
                NGUITools.SetActive(openGarrison, false);
                NGUITools.SetActive(reinforce, false);
                NGUITools.SetActive(send, true);
                NGUITools.SetActive(closeSendingMode, true);
            }
        }



        /// <summary>
        /// Does nothing when there are no cards. Otherwise it hides the tumblers, send and close,
        /// and restores the buttons for the mode; in mode 2 reinforce ends hidden here.
        /// </summary>
        public void EditModeOff()
        {
            if (tumblers != null && tumblers.Count != 0)
            {
                foreach (GameObject tumbler in this.tumblers)
                {
                    NGUITools.SetActive(tumbler, false);
                }


                if (viewMode == 0)
                {
                    NGUITools.SetActive(sendToShelter, true);
                    NGUITools.SetActive(sendToGarrison, false);
                    NGUITools.SetActive(openGarrison, false);
                    NGUITools.SetActive(reinforce, false);
                }

                if (viewMode == 1)
                {
                    NGUITools.SetActive(sendToGarrison, true);
                    NGUITools.SetActive(sendToShelter, false);
                    NGUITools.SetActive(openGarrison, false);
                    NGUITools.SetActive(reinforce, false);
                }

                if (viewMode == 2)
                {
                    NGUITools.SetActive(sendToGarrison, false);
                    NGUITools.SetActive(sendToShelter, false);
                    NGUITools.SetActive(openGarrison, true);
                    NGUITools.SetActive(reinforce, false);
                }




                NGUITools.SetActive(send, false);
                NGUITools.SetActive(closeSendingMode, false);
            }
        }

        /// <summary>
        /// Besides the base hide, resets the scroll position and deactivates the header object.
        /// </summary>
        public override void hide()
        {
            base.hide();
            mainScrollView.ResetPosition();
            NGUITools.SetActive(header, false);
        }

        /// <summary>
        /// The card is named "troop" plus the id, for example "troop7". Its tumbler starts
        /// inactive, and the count label shows troop.count, which in update2 is the merged total at
        /// call time. The level label is getLevel() followed by a space and the LVL text.
        /// </summary>
        private GameObject createCard(Troop troop) //Создание карточки юнита с характеристиками
        {
            GameObject card = GameObject.Instantiate(unitCard) as GameObject;


            card.name = "troop" + troop.troopInfo.id;

            GameObject unitImage = ControlCollection.getControlChildByName(card, "UnitImage");
            ControlCollection.setControlImage(unitImage, troop.troopInfo.image);


            GameObject tumbler = ControlCollection.getControlChildByName(card, "tumbler");
            NGUITools.SetActive(tumbler, false);

            UILabel unitCount = ControlCollection.getControlChildByName(card, "UnitCount").GetComponent<UILabel>();
            unitCount.text = troop.count.ToString();

            UILabel unitName = ControlCollection.getControlChildByName(card, "UnitName").GetComponent<UILabel>();
            unitName.text = troop.troopInfo.name;

            UILabel unitLvl = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
            unitLvl.text = troop.getLevel() + " " + TextConstants.LVL();


            return card;
        }
    }
}
