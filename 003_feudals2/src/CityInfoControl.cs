/*
 * Fills the city information window for whichever city id it is opened with. show records the id,
 * hides competing windows, lays out the colony icons and picks a header. update fills the labels
 * from GameState once targetCity matches that id. For the player's own city it shows stored
 * resources, productivity, gems, owner, clan and the edit button; for any other city the resource
 * and gem values are hidden behind "???" and the owner comes from targetUser. The firstUpdate flag
 * carries header setup and the owner-info request over to update when the target city data has not
 * arrived by the time show runs. The popUp flag chooses between the rename hint popup and the
 * plain edit button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SynelixFeudals;

namespace feudals2
{
    public class CityInfoControl : AnimatedControlWithHeader
    {
        private UISprite avatar;

        private UILabel coord;
        private UILabel owner;
        private UILabel clan;
        private UILabel culture;
        private UILabel population;

        private GameObject colonies;

        private GameObject editBtn;
        private GameObject popUpSpr;

        private UILabel foodCount;
        private UILabel foodProductivity;
        
        private UILabel stoneCount;
        private UILabel stoneProductivity;
        
        private UILabel ironCount;
        private UILabel ironProductivity;
        
        private UILabel woodCount;
        private UILabel woodProductivity;
        
        private UILabel silverCount;
        private UILabel silverProductivity;

        private UILabel yellowCount;
        private UILabel blueCount;
        private UILabel greenCount;
        private UILabel whiteCount;
        private UILabel blackCount;

        private UISprite colony1Avatar;
        private UILabel colony1Name;

        private UISprite colony2Avatar;
        private UILabel colony2Name;

        private UISprite colony3Avatar;
        private UILabel colony3Name;

        /// <summary>
        /// Pinned to the bottom of the screen once in the constructor, relative to the window's own
        /// vertical position.
        /// </summary>
        GameObject footer;

        /// <summary>
        /// The city id this window was opened for; update ignores targetCity data whose id differs,
        /// so a late reply for another city cannot overwrite the labels.
        /// </summary>
        private int showCityId;

        /// <summary>
        /// Set by show; when true, update opens the popup sprite and wires its hint, and when false
        /// it hides the popup.
        /// </summary>
        private bool popUp;
        /// <summary>
        /// True between show and the first update that sees matching target data; while set, the
        /// foreign-city header and the owner request are still pending.
        /// </summary>
        private bool firstUpdate = false;




        /// <summary>
        /// Every child is found by name under "CityInfo1", so the scene's object names are part of
        /// this class's contract.
        /// </summary>
        public CityInfoControl()
        {
            //Инициализация контрола
            cntrl = ControlCollection.getInstance().getNamedGO("CityInfo1");
            header = ControlCollection.getInstance().getNamedGO("Header3");

            avatar = ControlCollection.getControlChildByName(cntrl, "Avatar").GetComponent<UISprite>();

            coord = ControlCollection.getControlChildByName(cntrl, "Coord").GetComponent<UILabel>();
            owner = ControlCollection.getControlChildByName(cntrl, "Owner").GetComponent<UILabel>();
            clan = ControlCollection.getControlChildByName(cntrl, "Clan").GetComponent<UILabel>();
            culture = ControlCollection.getControlChildByName(cntrl, "Culture").GetComponent<UILabel>();
            population = ControlCollection.getControlChildByName(cntrl, "Population").GetComponent<UILabel>();

            colonies = ControlCollection.getControlChildByName(cntrl, "Colonies");

            editBtn = ControlCollection.getControlChildByName(cntrl, "Edit");
            popUpSpr = ControlCollection.getControlChildByName(cntrl, "Popup");


            foodCount = ControlCollection.getControlChildByName(cntrl, "FoodCount").GetComponent<UILabel>();
            foodProductivity = ControlCollection.getControlChildByName(cntrl, "FoodPlus").GetComponent<UILabel>();
            stoneCount = ControlCollection.getControlChildByName(cntrl, "StoneCount").GetComponent<UILabel>();
            stoneProductivity = ControlCollection.getControlChildByName(cntrl, "StonePlus").GetComponent<UILabel>();
            ironCount = ControlCollection.getControlChildByName(cntrl, "IronCount").GetComponent<UILabel>();
            ironProductivity = ControlCollection.getControlChildByName(cntrl, "IronPlus").GetComponent<UILabel>();
            woodCount = ControlCollection.getControlChildByName(cntrl, "WoodCount").GetComponent<UILabel>();
            woodProductivity = ControlCollection.getControlChildByName(cntrl, "WoodPlus").GetComponent<UILabel>();
            silverCount = ControlCollection.getControlChildByName(cntrl, "SilverCount").GetComponent<UILabel>();
            silverProductivity = ControlCollection.getControlChildByName(cntrl, "SilverPlus").GetComponent<UILabel>();

            // The gem labels are found with the inherited getChildByName helper, whereas the other
            // labels go through ControlCollection.
            yellowCount = getChildByName("YellowCount").GetComponent<UILabel>();
            blueCount = getChildByName("BlueCount").GetComponent<UILabel>();
            greenCount = getChildByName("GreenCount").GetComponent<UILabel>();
            whiteCount = getChildByName("WhiteCount").GetComponent<UILabel>();
            blackCount = getChildByName("BlackCount").GetComponent<UILabel>();

            popUp = false;

            footer = ControlCollection.getControlChildByName(cntrl, "Footer");
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        }


        /// <summary>
        /// Header for a foreign city: the title is the target city's name, and the colliders of
        /// tabs 2 and 3 are disabled so houses and army cannot be opened for a city the player does
        /// not own.
        /// </summary>
        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            string[] texts = { TextConstants.INFO(),
                                 TextConstants.HOUSES(),
                                 TextConstants.UNITS() };

            IClick[] clicks = {
                                null,
                                new IOpenCityInfoCategoryClick(parentClick, 1, 11),
                                new IOpenArmyCityWindowClick(parentClick, 2, 11)

                              };

            ControlHelper.setHeader(header, GameState.targetCity.name, texts, clicks);
            // These colliders stay disabled until setMyCityHeader turns them back on, because the
            // header object is shared with the other city windows.
            ControlCollection.getControlChildByName(header, "Tab2").GetComponent<BoxCollider>().enabled = false;
            ControlCollection.getControlChildByName(header, "Tab3").GetComponent<BoxCollider>().enabled = false;

            ControlHelper.selectHeader(header, 1);
        }


        /// <summary>
        /// Header for the player's own city: it uses currentCity's name and re-enables the tab
        /// colliders that setHeader may have disabled earlier.
        /// </summary>
        private void setMyCityHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            string[] texts = { TextConstants.INFO(),
                                 TextConstants.HOUSES(),
                                 TextConstants.UNITS() };

            IClick[] clicks = {
                                null,
                                new IOpenCityInfoCategoryClick(parentClick, 1, 11),
                                new IOpenArmyCityWindowClick(parentClick, 2, 11)

                              };

            ControlHelper.setHeader(header, GameState.currentCity.name, texts, clicks);
            ControlCollection.getControlChildByName(header, "Tab2").GetComponent<BoxCollider>().enabled = true;
            ControlCollection.getControlChildByName(header, "Tab3").GetComponent<BoxCollider>().enabled = true;

            ControlHelper.selectHeader(header, 1);
        }

        //Открыть окно "Информация о городе"
        public void show(IClick myClick, IClick parentClick, bool popUp, int cityId, int showType) 
        {
            // Stored before anything else because fillBuildingGO and update both compare against
            // it.
            showCityId = cityId;

            // Show type 10 clears every other window; 11 comes from the sibling tabs and only
            // hides the category and army windows. Other values hide nothing here.
            switch(showType)
            {
                case 10:
                    ControlHelper.hideAllControlsExcept("CityInfo1");
                    break;

                case 11:
                    AnimatedControlWithHeader cic = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CityInfoCategory");
                    cic.hide(2);
                    AnimatedControlWithHeader cia = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CityArmy");
                    cia.hide(2);
                    break;
            }



                // Set unconditionally so that update performs the header and owner setup if the
                // target data is not ready yet.
                firstUpdate = true;
            show(myClick, parentClick, showType);
            // Icons depend only on showCityId and the current user, so they can be laid out before
            // target data exists.
            fillBuildingGO();

            // The own-city header needs no server data, so it is set right away; foreign cities
            // wait for targetCity.
            if (showCityId == GameState.currentCity.id)
            {
                setMyCityHeader();
            }

            // Assigned before the update call below, which reads it to decide how the popup and
            // edit button behave.
            this.popUp = popUp;

          

            // If targetCity is already loaded, setup happens here and firstUpdate is cleared.
            // Otherwise a later update call finishes it once the matching city arrives.
            if (firstUpdate && GameState.targetCity != null)
            {
                if (showCityId != GameState.currentCity.id)
                {
                    // Requests the owner's profile so that update can show login and clan from
                    // GameState.targetUser.
                    PostHelper.getUserInfo(GameState.targetCity.userId);

                    setHeader();
                }


                firstUpdate = false;

                update();
            }


        }


       




        //Заполнение иконок городов
        private void fillBuildingGO()
        {
            // Resets Icon1 and Icon2 before deciding which icons the current case needs.
            clearIcon();

            //Если мой город
            if (showCityId == GameState.currentCity.id)
            {
                // Next free icon slot, 1-based; it ends up pointing at the first slot that
                // received no colony.
                int curImageId = 1;

                //Добавить иконки городов
                foreach (KeyValuePair<int, City> city in GameState.currentUser.cityList)
                {



                    // Only cities whose id sits in the current city's slot1 or slot2 become colony
                    // icons; other cities of the user are skipped.
                    if (city.Value.id == GameState.currentCity.slot1 || city.Value.id == GameState.currentCity.slot2)
                    {
                        GameObject cityBtn = ControlCollection.getControlChildByName(cntrl, "Icon" + curImageId);
                        UILabel cityName = ControlCollection.getControlChildByName(cityBtn, "Name").GetComponent<UILabel>();



                        // At most two colony icons are filled; the check comes after the lookup,
                        // so a third match still looks up Icon3 but does not fill it.
                        if (curImageId > 2)
                            break;

                        // Skips the city being viewed without consuming a slot number.
                        if (city.Value.id == GameState.currentCity.id)
                            continue;

                        // Incremented before the icon is filled, so the icon looked up above is
                        // used and the next match moves to the following slot.
                        curImageId++;
                        ControlCollection.setControlImage(cityBtn, "architect");
                        cityName.text = city.Value.name;

                        ControlCollection.setOnClick(cityBtn, new IOpenCity(city.Value.id));
                        NGUITools.SetActive(cityBtn, true);
                    }

                }

                //Если есть свободные слоты, добавить заглушки
                GameObject cityPoint = ControlCollection.getControlChildByName(cntrl, "Icon" + curImageId);
                // With no colonies the placeholder lands on Icon1; with one it lands on Icon2;
                // with two, curImageId is 3 and Icon3 gets the placeholder.
                GameObject blank = ControlCollection.getControlChildByName(cityPoint, "blank");
                NGUITools.SetActive(blank, true);


                AssistantSmallControl asc = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                // Clicking the placeholder opens the small assistant window with the explanation
                // text and an OK button that closes that same assistant window.
                ControlCollection.setOnClick(blank, new IOpenAssistantSmallClick(TextConstants.CANT_CREATE_CITY_EXPL(),
                                                                                TextConstants.OK(),
                                                                                new ICloseClick(asc, false)
                                                                                ));


                NGUITools.SetActive(cityPoint, true);








                NGUITools.SetActive(colonies, true);
            }
            else
            {
                // For a foreign city all three icons and the colonies block are hidden, since
                // colonies are shown only for the player's own cities.
                clearIcon();
                for (int i = 1; i <= 3; i++)
                {
                    GameObject cityBtn = ControlCollection.getControlChildByName(cntrl, "Icon" + i);
                    NGUITools.SetActive(cityBtn, false);
                }
                colonies = ControlCollection.getControlChildByName(cntrl, "Colonies");
                NGUITools.SetActive(colonies, false);
            }
        }

        //Очистить иконки городов
        private void clearIcon()
        {
            // The loop runs for i = 1 and 2 only, restoring the default image, an empty name, no
            // click and a hidden placeholder.
            for (int i = 1; i < 3; i++)
            {
                GameObject cityBtn = ControlCollection.getControlChildByName(cntrl, "Icon" + i);
                ControlCollection.setControlImage(cityBtn, "cap_city2");

                UILabel cityName = ControlCollection.getControlChildByName(cityBtn, "Name").GetComponent<UILabel>();
                cityName.text = string.Empty;

                ControlCollection.setOnClick(cityBtn, null);
                GameObject blank = ControlCollection.getControlChildByName(cityBtn, "blank");
                NGUITools.SetActive(blank, false);
            }
        }




        //Обновить контрол
        public override void update()
        {
            // Without target data nothing can be shown; show or a later update call will fill the
            // labels once it arrives.
            if (GameState.targetCity == null)
                return;

            // Skips updates carrying another city's data.
            if (GameState.targetCity.id != showCityId)        //ждал другой город
                return;

            // Deferred part of show: runs on the first matching update when targetCity was still
            // null during show.
            if (firstUpdate)
            {
                if (GameState.currentCity.id != showCityId)
                {
                    PostHelper.getUserInfo(GameState.targetCity.userId);
                    setHeader();
                }
 
                firstUpdate = false;
            }


            City curCity    = GameState.targetCity;
            User curUser    = GameState.targetUser;

       
            // The player's own city is read from GameState.currentCity, which holds the stored
            // resources, productivity and gems that are filled below.
            if (curCity.id == GameState.currentCity.id)
            {
                curCity = GameState.currentCity;
                // Only food is clamped at zero; for example a stored value of -3.2 becomes
                // (long)-3 and then 0, while 12.7 becomes 12.
                foodCount.text = Math.Max(0,(long)curCity.getFloatStoredResource(CommonConstants.items.get(2005))) + string.Empty;
                foodProductivity.text = curCity.resProductivity.get(CommonConstants.items.get(2005)) + string.Empty;
                // The long cast truncates the stored float toward zero, e.g. 57.9 becomes 57.
                stoneCount.text = (long)curCity.getFloatStoredResource(CommonConstants.items.get(2003)) + string.Empty;
                stoneProductivity.text = curCity.resProductivity.get(CommonConstants.items.get(2003)) + string.Empty;
                ironCount.text = (long)curCity.getFloatStoredResource(CommonConstants.items.get(2004)) + string.Empty;
                ironProductivity.text = curCity.resProductivity.get(CommonConstants.items.get(2004)) + string.Empty;
                woodCount.text = (long)curCity.getFloatStoredResource(CommonConstants.items.get(2002)) + string.Empty;
                woodProductivity.text = curCity.resProductivity.get(CommonConstants.items.get(2002)) + string.Empty;
                silverCount.text = (long)curCity.getFloatStoredResource(CommonConstants.items.get(2008)) + string.Empty;
                silverProductivity.text = curCity.resProductivity.get(CommonConstants.items.get(2008)) + string.Empty;

                // Gem counts are keyed by colour id; a missing key is shown as "0". Keys 1, 2 and
                // 3 go to the yellow, blue and green labels, key 5 to black and key 4 to white.
                if (curCity.gems.ContainsKey(1))
                    yellowCount.text = "" + curCity.gems[1];
                else
                    yellowCount.text = "0";


                if (curCity.gems.ContainsKey(2))
                    blueCount.text = "" + curCity.gems[2];
                else
                    blueCount.text = "0";

                if (curCity.gems.ContainsKey(3))
                    greenCount.text = "" + curCity.gems[3];
                else
                    greenCount.text = "0";

                if (curCity.gems.ContainsKey(5))
                    blackCount.text = "" + curCity.gems[5];
                else
                    blackCount.text = "0";

                if (curCity.gems.ContainsKey(4))
                    whiteCount.text = "" + curCity.gems[4];
                else
                    whiteCount.text = "0";


              



                // Only the owner of the city may rename or edit it, so the button is shown in this
                // branch and hidden in the foreign-city branch.
                NGUITools.SetActive(editBtn, true);

                // Owner and clan come from currentUser here, because the owner of the own city is
                // the logged-in player.
                owner.text = TextConstants.OWNER2() + " " + GameState.currentUser.login;

                if (GameState.currentUser.clan == null)
                    clan.text = "-";
                else
                    clan.text = TextConstants.CLAN() + " - " + GameState.currentUser.clan.name;

                //Если нужно открыть popup
                if (popUp)
                {
                    // The popup's "info" child opens the city name entry window, and the edit
                    // button reopens this window with false, so the next show turns the popup off.
                    NGUITools.SetActive(popUpSpr, true);

                    //Добавить контекстную подсказку
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(popUpSpr, "info"), new IOpenEnterCityNameWindowClick());

                    //Добавить открытие редактирования города
                    ControlCollection.setOnClick(editBtn, new IOpenCityInfoClick(curCity.id, false, 12));
                }

                //Иначе нужно закрыть popup
                if (!popUp)
                {
                    // The hint click is removed along with the popup, and the edit button passes
                    // true, so pressing edit reopens the window with the popup shown.
                    NGUITools.SetActive(popUpSpr, false);

                    //Убрать контекстную подсказку
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(popUpSpr, "info"), null);

                    //Добавить открытие редактирования города
                    ControlCollection.setOnClick(editBtn, new IOpenCityInfoClick(curCity.id, true, 12));
                }
            }
            else
            {
                // Resource and gem values of other players' cities are not shown.
                foodCount.text = "???";
                foodProductivity.text = "???";
                stoneCount.text = "???";
                stoneProductivity.text = "???";
                ironCount.text = "???";
                ironProductivity.text = "???";
                woodCount.text = "???";
                woodProductivity.text = "???";
                silverCount.text = "???";
                silverProductivity.text = "???";
                yellowCount.text = "???";
                blueCount.text = "???";
                greenCount.text = "???";
                blackCount.text = "???";
                whiteCount.text = "???";
                NGUITools.SetActive(editBtn, false);

                // curUser is GameState.targetUser, which is filled by the user info request sent
                // from show or from the deferred branch above.
                owner.text = TextConstants.OWNER2() + " " + curUser.login;

                if (curUser.clan == null)
                    clan.text = "-";
                else
                    clan.text = TextConstants.CLAN() + " - " + curUser.clan.name;
            }

            
            // These fields are filled in both branches; for the own city, curCity has been
            // replaced by currentCity above.
            coord.text = TextConstants.COORDINATES() + " - " + curCity.cellCoordinates.x + ":" + curCity.cellCoordinates.y;
            culture.text = TextConstants.CULTURE() + " - " + curCity.cultureProductivity;
            population.text = TextConstants.POPULATION() + " - " + curCity.population;
            // The avatar sprite name is derived from the city by CommonHelper.getCityAvatar.
            ControlCollection.setControlImage(avatar.gameObject, CommonHelper.getCityAvatar(curCity));

           
            
        }
    }
}
