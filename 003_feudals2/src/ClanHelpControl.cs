/*
 * Shows the clan help screen, a scrollable list of cards for one header tab: speeding up
 * clanmates' queues (category 1) or sending troops to clanmates' cities (category 2). show hides
 * the sibling clan screens, stores the category, builds the tabbed header and raises a wait
 * spinner. update then rebuilds the list for the stored category from GameState and drops the
 * spinner. Each rebuild sets the column headings, toggles the shared HelpAll button, the points
 * label and the limit label, clears the slider, adds one prefab card per row and resets the scroll
 * position. Category 3 has a tab, but update builds no list for it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    class ClanHelpControl : AnimatedControlWithHeader
    {
        private UIScrollView scrollView;
        private UIApexSlider slider;
        private GameObject cardPrefab;

        private UILabel points;
        private GameObject pointsSprite;
        private UILabel limit;
        private UILabel column1;
        private UILabel column2;
        private UILabel column3;
        private GameObject helpAll;
        private GameObject body;
        private GameObject expl;

        /// <summary>
        /// Selected tab, matching the header titles: 1 acceleration, 2 armies, 3 resources. update
        /// and setHeader act only on 1 and 2.
        /// </summary>
        public int category = 0;

        public ClanHelpControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("ClanHelp");
            this.header = ControlCollection.getInstance().getNamedGO("Header3");
            GameObject scrollObject = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scrollObject.GetComponent<UIScrollView>();
            slider = scrollObject.GetComponent<UIApexSlider>();
            cardPrefab = ControlCollection.getInstance().getNamedGO("ClanHelpCard");
            this.points = getChildByName("Points").GetComponent<UILabel>();
            this.pointsSprite = getChildByName("PointsSprite");
            this.limit = getChildByName("Limit").GetComponent<UILabel>();
            this.column1 = getChildByName("Column1").GetComponent<UILabel>();
            this.column2 = getChildByName("Column2").GetComponent<UILabel>();
            this.column3 = getChildByName("Column3").GetComponent<UILabel>();
            this.helpAll = getChildByName("HelpAll");
            this.body = ControlCollection.getControlChildByName(cntrl, "Body");
            this.expl = ControlCollection.getControlChildByName(cntrl, "Expl");
            CommonHelper.aspectRatioResizePanel(scrollObject.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick,int category, int showType)
        {
            AnimatedControlWithHeader categoryClan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
            categoryClan.hide(1);

            AnimatedControlWithHeader helpRes = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHelpRes");
            helpRes.hide(1);
            // category is stored after the base show call; setHeader and the next update read the
            // new value.
            this.show(myClick, parentClick, showType);
            this.category = category;
            setHeader();
            // The spinner stays up until update runs, and update hides it whatever the category.
            CommonHelper.showWaitSpinnerWindow();
        }

        public override void update()
        {
            base.update();
            ControlHelper.selectBackCloseButton(header, this);

            switch (category)
            {
                case 1:
                    setAccelerationHelp();
                    break;
                case 2:
                    setArmyHelp();
                    break;
            }
            CommonHelper.hideWaitSpinnerWindow();
        }

        private void setAccelerationHelp()
        {
            column1.text = TextConstants.NAME();
            column2.text = TextConstants.OBJECT();
            column3.text = TextConstants.LIMIT();

            ControlCollection.setControlImage(helpAll, "button_orange_small260");
            helpAll.GetComponent<BoxCollider>().enabled = true;
            NGUITools.SetActive(points.gameObject, true);
            NGUITools.SetActive(pointsSprite, true);

            slider.clear();
            slider.init();
            // Once today's help count reaches the cap for the user's clan rank (clanRangHelper
            // indexed by clanRang), the explanation panel replaces the list body and no cards are
            // built. For example, 5 helps against a cap of 5 hides the list.
            if (GameState.currentUser.dayHelpCount >= GameState.clanRangHelper[GameState.currentUser.clanRang])
            {
                NGUITools.SetActive(body, false);
                NGUITools.SetActive(expl, true);
            }
            else
            {
                NGUITools.SetActive(body, true);
                NGUITools.SetActive(expl, false);
                if (GameState.clanmateHelpQueue != null && GameState.clanmateHelpQueue.Count > 0)
                {
                    foreach (ClanmateHelpQueue queueMate in GameState.clanmateHelpQueue)
                    {
                        GameObject card = createCard(queueMate);
                        // Each card is keyed in the slider by its queue entry's objectId.
                        slider.addBlock(card, queueMate.objectId.ToString());
                    }
                    ControlCollection.setControlColored(helpAll);
                    // HelpAll passes the whole GameState queue, while each card's own Help button
                    // passes a single entry.
                    ControlCollection.setOnClick(helpAll, new IAccelerateClanmate(GameState.clanmateHelpQueue, helpAll));
                }
                else
                {
                    // With an empty or null queue, HelpAll stays visible but is grayed and gets no
                    // new click handler.
                    ControlCollection.setControlGray(helpAll);
                }
            }
            // Written in both branches. For example, 3 helps used of a cap of 5 shows the limit
            // text followed by ": 3/5".
            limit.text = TextConstants.LIMIT() + ": "
                         + GameState.currentUser.dayHelpCount + "/" + GameState.clanRangHelper[GameState.currentUser.clanRang];
            points.text = TextConstants.RESPECT_POINTS_COLON() + " " + GameState.currentUser.respect;
            scrollView.ResetPosition();
        }

        private void setArmyHelp()
        {
            column1.text = TextConstants.USER_NAME_NL();
            column2.text = TextConstants.CITY_NAME_NL();
            column3.text = TextConstants.NEED_TROOPS_NL();
            // The army tab shows HelpAll as inactive and disables its collider.
            // setAccelerationHelp re-enables both, which is why each tab sets them every time.
            ControlCollection.setControlImage(helpAll, "button_orange_small260_inactive");
            helpAll.GetComponent<BoxCollider>().enabled = false;
            NGUITools.SetActive(points.gameObject, false);
            NGUITools.SetActive(pointsSprite, false);
            // setMarsh overwrites the limit label with the march counts.
            setMarsh();

            slider.clear();
            slider.init();
            int num = 1;
            // Cities the current user owns are skipped. Keys count only the cards actually added,
            // so the third shown city gets key "3" even if earlier rows were skipped.
            foreach (CityForClanHelp row in GameState.cityForClanHelp)
            {
                if (!GameState.currentUser.cityList.ContainsKey(row.cityId))
                {
                    GameObject card = createCard(row.cityName, row.userName, row.unitCanStand, row.cityId, row.userId);
                    slider.addBlock(card, num.ToString());
                    num++;
                }
            }
            scrollView.ResetPosition();
        }

        /// <summary>
        /// Computes free marches for the current city from the building of type 8. Capacity is the
        /// building's specific value. One is subtracted for each army movement whose first army
        /// started in this city, and one for each reinforcement army stationed in a different city.
        /// For example, capacity 5, two movements from here and one reinforcement elsewhere gives
        /// "3 / 5".
        /// </summary>
        private void setMarsh()
        {
            if (CommonHelper.getBuildingInCityByType(8) != null)
            {
                ObjectPosition building = CommonHelper.getBuildingInCityByType(8);
                BuildingInfo col = building.getBuildingInfo();
                int count_unit = (int)col.specific;
                int used = 0;
                if (GameState.armyMovement.Count > 0)
                {
                    foreach (int id in GameState.armyMovement.Keys)
                    {
                        List<Army> b = GameState.armyMovement[id];
                        // Only the first army of each movement list is checked, so each movement
                        // counts once; every list must hold at least one army.
                        Army curArmy = b[0];
                        if (curArmy.homeCityId == GameState.currentCity.id)
                            ++used;
                    }
                }
                if (GameState.reinforce != null && GameState.reinforce.Count > 0)
                {
                    foreach (Army armyReinforce in GameState.reinforce)
                    {
                        if (armyReinforce.stationedCityId != GameState.currentCity.id)
                            ++used;
                    }
                }
                int free_unit = count_unit - used;
                limit.text = TextConstants.AVAILABLE_MARCHES_COLON() + " " + free_unit + " / " + count_unit;
            }
            // Without that building, the label reads 0/0.
            if (CommonHelper.getBuildingInCityByType(8) == null)
            {
                limit.text = TextConstants.AVAILABLE_MARCHES_COLON() + " 0" + "/" + "0";
            }
        }

        /// <summary>
        /// Instantiates a card named after the given number and sets its Help button's click to
        /// null, leaving the column text as the prefab has it.
        /// </summary>
        private GameObject createCard(int info)
        {
            GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
            card.name = info.ToString();
            UILabel column1 = ControlCollection.getControlChildByName(card, "Column1").GetComponent<UILabel>();
            UILabel column2 = ControlCollection.getControlChildByName(card, "Column2").GetComponent<UILabel>();
            UILabel column3 = ControlCollection.getControlChildByName(card, "Column3").GetComponent<UILabel>();
            GameObject help = ControlCollection.getControlChildByName(card, "Help");
            ControlCollection.setOnClick(help, null);
            return card;
        }

        /// <summary>
        /// Builds an army-tab card with the owner, the city and the unitCanStand troop count. Its
        /// Help button opens the send-reinforcements flow for that city and user, passing this
        /// control's myClick along.
        /// </summary>
        private GameObject createCard(string cityName, string userName, int canStand, int cityId, int userId)
        {
            GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
            UILabel column1 = ControlCollection.getControlChildByName(card, "Column1").GetComponent<UILabel>();
            UILabel column2 = ControlCollection.getControlChildByName(card, "Column2").GetComponent<UILabel>();
            UILabel column3 = ControlCollection.getControlChildByName(card, "Column3").GetComponent<UILabel>();
            GameObject help = ControlCollection.getControlChildByName(card, "Help");

            column1.text = userName;
            column2.text = cityName;
            column3.text = canStand.ToString();
            ControlCollection.setOnClick(help, new IOpenSendReinforceClick(myClick, cityId, userId));
            return card;
        }

        /// <summary>
        /// Builds an acceleration-tab card with the login, the object name with its level, and
        /// helps received out of the maximum, e.g. 2/10. Its Help button gets a one-element list
        /// holding a fresh entry built only from type, userId and queueId, so it acts on that queue
        /// alone.
        /// </summary>
        private GameObject createCard(ClanmateHelpQueue mate)
        {
            GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
            UILabel column1 = ControlCollection.getControlChildByName(card, "Column1").GetComponent<UILabel>();
            UILabel column2 = ControlCollection.getControlChildByName(card, "Column2").GetComponent<UILabel>();
            UILabel column3 = ControlCollection.getControlChildByName(card, "Column3").GetComponent<UILabel>();
            GameObject help = ControlCollection.getControlChildByName(card, "Help");

            column1.text = mate.login;
            column2.text = mate.objectName + " " + mate.objectLevel + " " + TextConstants.LVL();
            column3.text = mate.helpCount + "/" + mate.maxHelpCount;
            List<ClanmateHelpQueue> tmp = new List<ClanmateHelpQueue>();
            ClanmateHelpQueue tmpC = new ClanmateHelpQueue(mate.type, mate.userId, mate.queueId);
            tmp.Add(tmpC);
            ControlCollection.setOnClick(help, new IAccelerateClanmate(tmp, help));
            return card;
        }

        /// <summary>
        /// Builds three tabs, each reopening this screen with category 1, 2 or 3 and show type 11.
        /// It then highlights the tab for category 1 or 2; category 3 leaves no tab selected here.
        /// </summary>
        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            String[] titles = { TextConstants.ACCELERATION(), TextConstants.ARMIES(), TextConstants.RESOURCES() };

            IClick[] onClicks = {new IOpenClanHelpClick(parentClick, 1, 11),
                                 new IOpenClanHelpClick(parentClick, 2, 11),
                                 new IOpenClanHelpClick(parentClick, 3, 11)};
            ControlHelper.setHeader(header, TextConstants.CLAN_HELP(), titles, onClicks);
            switch (category)
            {
                case 1:
                    ControlHelper.selectHeader(header, 1);
                    break;
                case 2:
                    ControlHelper.selectHeader(header, 2);
                    break;
            }
        }
    }
}
