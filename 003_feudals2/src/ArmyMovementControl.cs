/*
 * Builds a scrolling list of cards for troop movements and resource carriages that involve the
 * current city. show hides the army category panel, requests carriage data, raises a wait spinner
 * and calls update. update clears the slider and adds one card for each army group in
 * GameState.armyMovement and one for each carriage in GameState.carriageMovement, then hides the
 * spinner. createCard shows every detail of the city's own movements, but reveals other movements
 * step by step according to the city's house of shadow level. Each card's click opens a detail
 * window for its army group or carriage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    class ArmyMovementControl : AnimatedControlWithHeader
    {
        public const int CATEGORY_ALL = 1;

        private UIScrollView scrollView;
        private UIApexSlider slider;

        /// <summary>
        /// These three panels are templates found once in the constructor. Cards are Instantiate
        /// clones of them, and only the clones are added to the slider.
        /// </summary>
        private GameObject selfArmyCard;
        private GameObject enemArmyCard;
        private GameObject notMyArmyCard;
        /// <summary>
        /// Reassigned for every card that is not the city's own movement and has no clan-help
        /// exception, so after update they point at the buttons of the last such card built.
        /// </summary>
        public GameObject needClunHelpBtn;
        public GameObject helpOnTheWay;

        /// <summary>
        /// Shown only when both the army and carriage collections are empty.
        /// </summary>
        private UILabel noMoDesc;

        private int category;

        public ArmyMovementControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("ArmyMovements");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            
            GameObject scroll = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scroll.GetComponent<UIScrollView>();
            slider = scroll.GetComponent<UIApexSlider>();
            noMoDesc = getChildByName("NoMoDesc").GetComponent<UILabel>();
            selfArmyCard = getChildByName("ArmyMyMovementPanel");
            notMyArmyCard = getChildByName("ArmyNotMyMovementPanel");
            enemArmyCard = getChildByName("ArmyMovementEnemyPanel");

            CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
        } 

        public void show(IClick myClick, IClick parentClick, int category, int showType)
        {
            // Hides the army category panel before this one opens. The cast requires the control
            // registered as "ArmyCategory" to be an AnimatedControlWithHeader.
            AnimatedControlWithHeader parentCategory = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ArmyCategory");
            parentCategory.hide(1);

            // The spinner raised here is closed at the end of update.
            PostHelper.getUserCarriages();
            CommonHelper.showWaitSpinnerWindow();
            this.category = category;      
            show(myClick, parentClick, showType);
            update();
        }

        /// <summary>
        /// Builds one card for a group of armies. Only armies[0] supplies the displayed data, while
        /// the whole list goes to the detail window click, so an empty list throws at the first
        /// index. A movement counts as the player's own when the army's home city is the current
        /// city.
        /// </summary>
        private GameObject createCard(List<Army> armies)
        {
            GameObject card;

            Army army = armies[0];
            string prefix1 = String.Empty;
            string prefix2 = String.Empty;
            string arrow = String.Empty;
            bool myMovement = army.homeCityId == GameState.currentCity.id;
            if (myMovement)
            {
                // Own movements get an accelerate button bound to this army's id, a large avatar
                // on the sender side and a blue arrow.
                card = (GameObject)GameObject.Instantiate(selfArmyCard);
                GameObject accelerate = ControlCollection.getControlChildByName(card, "Accelerate");
                ControlCollection.setOnClick(accelerate, new IOpenAccelerateWindowClick(this.myClick, 4, army.id));
                prefix1 = "_129x129";
                prefix2 = "_74x74";

                arrow = "arrow_big_blue";
            }
            else
            {
                // Every movement not from the current city uses the enemy template, including
                // defence sent by others.
                card = (GameObject)GameObject.Instantiate(enemArmyCard);

                needClunHelpBtn = ControlCollection.getControlChildByName(card, "NeedHelp");
                helpOnTheWay = ControlCollection.getControlChildByName(card, "HelpGo");

                // The help buttons are hidden when the user has no clan (clanId 0) or for mission
                // types 3 and 6, which are labelled defence and capture further down.
                if (GameState.currentUser.clanId == 0 || army.missionType == 3 || army.missionType == 6)
                {
                    NGUITools.SetActive(needClunHelpBtn, false);
                    NGUITools.SetActive(helpOnTheWay, false);
                }
                else {

                    // An army already flagged needHelp shows the "help on the way" marker instead
                    // of the request button. The click handler receives both objects so it can
                    // swap them.
                    if (army.needHelp)
                    {
                        NGUITools.SetActive(needClunHelpBtn, false);
                        NGUITools.SetActive(helpOnTheWay, true);
                    }
                    else {
                        NGUITools.SetActive(needClunHelpBtn, true);
                        NGUITools.SetActive(helpOnTheWay, false);
                    }

                    ControlCollection.setOnClick(needClunHelpBtn, new INeedClanArmyHelpClick(army, GameState.currentUser.clanId, needClunHelpBtn, helpOnTheWay));
                }


                // The avatar sizes are reversed from own movements: the small size on the sender
                // side, the large one on the destination side.
                prefix1 = "_74x74";
                prefix2 = "_129x129";

                arrow = "arrow_big_red";
            }


            UILabel user1Name = ControlCollection.getControlChildByName(card, "User1Name").GetComponent<UILabel>();
            UILabel user1City = ControlCollection.getControlChildByName(card, "User1City").GetComponent<UILabel>();
            UILabel user1Clan = ControlCollection.getControlChildByName(card, "User1Clan").GetComponent<UILabel>();
            UILabel user2Name = ControlCollection.getControlChildByName(card, "User2Name").GetComponent<UILabel>();
            UILabel user2City = ControlCollection.getControlChildByName(card, "User2City").GetComponent<UILabel>();
            UILabel user2Clan = ControlCollection.getControlChildByName(card, "User2Clan").GetComponent<UILabel>();
            GameObject avatar1 = ControlCollection.getControlChildByName(card, "User1Avatar");
            GameObject avatar2 = ControlCollection.getControlChildByName(card, "User2Avatar");
            GameObject avatar1Frame = ControlCollection.getControlChildByName(card, "Frame1");
            GameObject avatar2Frame = ControlCollection.getControlChildByName(card, "Frame2");
            GameObject progressGameObject = ControlCollection.getControlChildByName(card, "ProgressBar");

            string strX;
            string strY;

            // Visibility level for details of other movements. It stays 0 when the city has no
            // house of shadow, which hides every gated field.
            int housOfShadowLevel = 0;

            if (GameState.currentCity.houseOfShadow != null)
            {
                housOfShadowLevel = GameState.currentCity.houseOfShadow.buildingLevel;
            }

            // Mission type 3 (defence) forces level 21, above every threshold used here (3, 5, 7,
            // 9, 11). So those cards show everything, and the raised level is also what goes to
            // the detail window.
            if (army.missionType == 3)
            {
                housOfShadowLevel = 21;
            }

            // Level 3 reveals the sender's name and avatar; own movements always show them.
            if (myMovement || housOfShadowLevel >= 3)
            {
                if (army.lastUserName != null)
                {
                    // Names over 13 characters are cut: a 16-character name shows its first 13
                    // characters plus "...".
                    if (army.lastUserName.Length > 13)
                    {
                        user1Name.text = army.lastUserName.Substring(0, 13) + "...";
                    }
                    else
                    {
                        user1Name.text = army.lastUserName;
                    }
                }
                else
                {
                    user1Name.text = string.Empty;
                }

                switch (army.missionType)
                {
                    // Type 4 (comeback) uses the field avatar with its own frame image when one is
                    // set, otherwise the user's avatar.
                    case 4:

                        if (army.fieldAvatar != null)
                        {
                            ControlCollection.setControlImage(avatar1, army.fieldAvatar + "_100x85");
                            ControlCollection.setControlImage(avatar1Frame, "avatar_frame_122x111");
                        }
                        else
                        {
                            ControlCollection.setControlImage(avatar1, GameState.avatarList[army.lastUserAvatar] + prefix1);
                        }

                        break;

                    default:

                        ControlCollection.setControlImage(avatar1, GameState.avatarList[army.lastUserAvatar] + prefix1);
                        NGUITools.SetActive(avatar1Frame, true);

                        break;
                }
            }
            else
            {
                user1Name.text = "???";
            }

            // Level 5 reveals the source city. Coordinates are packed as y*10000+x: for example,
            // 1230045 gives x 45 and y 123.
            if (myMovement || housOfShadowLevel >= 5)
            {
                strX = string.Empty + army.lastCityCoord % 10000;
                strY = string.Empty + army.lastCityCoord / 10000;
                user1City.text = army.lastCityName + "\n(" + strX + "," + strY + ")";
            }
            else
            {
                user1City.text = "???";
            }

            // Level 11, the highest threshold, reveals the sender's clan.
            if (myMovement || housOfShadowLevel >= 11)
            {
                user1Clan.text = army.lastClanName;
            }
            else
            {
                user1Clan.text = "???";
            }

            // The destination side is always shown in full, whatever the level, and uses the same
            // 13-character cut.
            if (army.destUserName != null)
            {
                if (army.destUserName.Length > 13)
                {
                    user2Name.text = army.destUserName.Substring(0, 13) + "...";
                }
                else
                {
                    user2Name.text = army.destUserName;
                }
            }
            else
            {
                user2Name.text = string.Empty;
            }

            strX = string.Empty + army.destCityCoord % 10000;
            strY = string.Empty + army.destCityCoord / 10000;


            user2City.text = army.destCityName + "\n(" + strX + "," + strY + ")";           
            user2Clan.text = army.destClanName;

            // Type 6 (capture) shows the field avatar and frame at the destination; all other
            // types show the destination user's avatar.
            switch (army.missionType)
            {
                case 6:

                    ControlCollection.setControlImage(avatar2, army.fieldAvatar + "_100x85");
                    ControlCollection.setControlImage(avatar2Frame, "avatar_frame_122x111");

                    break;

                default:

                    ControlCollection.setControlImage(avatar2, GameState.avatarList[army.destUserAvatar] + prefix2);

                    break;
            }

            UIProgress progressBar = ControlCollection.getControlChildByName(card, "ProgressBar").GetComponent<UIProgress>();
            UICountDown time = ControlCollection.getControlChildByName(card, "Time").GetComponent<UICountDown>();
            GameObject sprite = ControlCollection.getControlChildByName(card, "SpriteTime");
            
            // Level 7 reveals the arrival timer.
            if (myMovement || housOfShadowLevel >= 7)
            {
                NGUITools.SetActive(sprite, true);
                NGUITools.SetActive(progressBar.gameObject, true);
                NGUITools.SetActive(time.gameObject, true);
                // Army times are divided by 1000 for the bar. For example, a start of 1,000,000
                // and a finish of 1,060,000 give full 60; a server time of 1,030,000 gives passed
                // 30 and a countdown of 30.
                progressBar.full = (int)(army.moveFinish - army.moveStart) / 1000;
                progressBar.passed = (int)(ServerTimer.getCurrentServerTime() - army.moveStart) / 1000;
                progressBar.start();
                time.time = progressBar.full - progressBar.passed;

                time.start();
            }
            else {
                NGUITools.SetActive(sprite, false);
                NGUITools.SetActive(progressBar.gameObject, false);
                NGUITools.SetActive(time.gameObject, false);
            }

            UILabel label = ControlCollection.getControlChildByName(card, "MissionType").GetComponent<UILabel>();
            GameObject icon = ControlCollection.getControlChildByName(card, "MissionIcon");
            // Mission types not listed below keep the encampment icon and the template's label
            // text.
            string iconName = "encampment";
            switch (army.missionType)
            {
                case 4:
                    label.text = TextConstants.COMEBACK();
                    iconName = "encampment";
                    break;
                case 1:
                    label.text = TextConstants.MASSACRE();
                    iconName = "massacre";
                    break;
                case 3:
                    label.text = TextConstants.DEFENCE();
                    iconName = "defence";
                    // Defence sent by others switches the red arrow to green; own defence stays
                    // blue.
                    if (!myMovement)
                    {
                        arrow = "arrow_big_green";
                    }
                    break;
                case 2:
                    label.text = TextConstants.MISSION_TYPE_PLUNDER();
                    iconName = "rob";
                    break;
                case 5:
                    label.text = TextConstants.SCOUT();
                    iconName = "intelligence";
                    break;
                case 6:
                    label.text = TextConstants.CAPTURE();
                    iconName = "rob";
                    break;
            }

            // The icon colour uses the same home-city test as myMovement: green for own movements,
            // red for all others.
            if (army.homeCityId == GameState.currentCity.id)
            {
                iconName = iconName + "_green";
            }
            else
            {
                iconName = iconName + "_red";
            }

            ControlCollection.setControlImage(icon, iconName);

            ControlCollection.setControlImage(progressGameObject, arrow);


            // Level 9 reveals the mission icon and label.
            if (myMovement || housOfShadowLevel >= 9)
            {
                NGUITools.SetActive(icon, true);
                NGUITools.SetActive(label.gameObject, true);
            }
            else {
                NGUITools.SetActive(icon, false);
                NGUITools.SetActive(label.gameObject, false);
            }

            // The detail click gets the full army list and the computed level, including the
            // forced 21 for defence.
            ControlCollection.setOnClick(card, new IOpenArmyMovementDetailWindowClick(armies, housOfShadowLevel, false));

            return card;
        }

        /// <summary>
        /// Builds a card for one carriage. A carriage whose last city is the current city uses the
        /// own template with the user on the sender side. Any other carriage uses the not-my
        /// template with the user on the receiving side. Carriage times go to the bar without the
        /// division by 1000 used for armies.
        /// </summary>
        private GameObject createTradeCard(Carriage carr)
        {
            GameObject card = null;
            if (GameState.currentCity.id == carr.lastCityId)
            {
                card = (GameObject)GameObject.Instantiate(selfArmyCard);               
            }
            else {
                card = (GameObject)GameObject.Instantiate(notMyArmyCard);               
            }


            UILabel user1Name = ControlCollection.getControlChildByName(card, "User1Name").GetComponent<UILabel>();
            UILabel user1City = ControlCollection.getControlChildByName(card, "User1City").GetComponent<UILabel>();
            UILabel user1Clan = ControlCollection.getControlChildByName(card, "User1Clan").GetComponent<UILabel>();
            UILabel user2Name = ControlCollection.getControlChildByName(card, "User2Name").GetComponent<UILabel>();
            UILabel user2City = ControlCollection.getControlChildByName(card, "User2City").GetComponent<UILabel>();
            UILabel user2Clan = ControlCollection.getControlChildByName(card, "User2Clan").GetComponent<UILabel>();
            GameObject avatar1 = ControlCollection.getControlChildByName(card, "User1Avatar");
            GameObject avatar2 = ControlCollection.getControlChildByName(card, "User2Avatar");
            GameObject avatar1Frame = ControlCollection.getControlChildByName(card, "Frame1");
            GameObject avatar2Frame = ControlCollection.getControlChildByName(card, "Frame2");

            UILabel label = ControlCollection.getControlChildByName(card, "MissionType").GetComponent<UILabel>();
            GameObject icon = ControlCollection.getControlChildByName(card, "MissionIcon");
            // Every carriage card uses the green cart icon, whichever direction it travels.
            string iconName = "cart_green";
            ControlCollection.setControlImage(icon, iconName);

            if (GameState.currentCity.id == carr.lastCityId)
            {
                label.text = TextConstants.SENDING_RESOURCES();

                // This branch reads currentUser.clan.name without checking clanId, so the clan
                // object must be present.
                user1Name.text = GameState.currentUser.login.ToString();
                user1Clan.text = GameState.currentUser.clan.name.ToString();
                user1City.text = carr.lastCityName + "\n(" + (carr.lastCityCoord % 10000).ToString() + "," + (carr.lastCityCoord / 10000).ToString() + ")";
                ControlCollection.setControlImage(avatar1, GameState.avatarList[GameState.currentUser.avatar] + "_129x129");

                NGUITools.SetActive(avatar1Frame, true);


                // A carriage sent to the clan hall shows the hall's name, the user's clan and the
                // clan avatar, with the frame hidden.
                if (carr.destCityId == GameState.currentUser.clan.clanHallId)
                {

                    user2Name.text = carr.destCityName;
                    user2Clan.text = GameState.currentUser.clan.name.ToString();
                    ControlCollection.setControlImage(avatar2, "guild_ava_" + GameState.currentUser.clan.avatar);
                    
                    Log.e("GameState.currentUser.clan.avatar = " + GameState.currentUser.clan.avatar);

                    user2City.text = TextConstants.CLAN_HOUSE() + "\n(" + (carr.destCityCoord % 10000).ToString() + "," + (carr.destCityCoord / 10000).ToString() + ")";

                    NGUITools.SetActive(avatar2Frame, false);
                }
                else
                {
                    // Any other destination shows only the city and coordinates; the avatar is
                    // cleared with null and the frame kept.
                    user2City.text = carr.destCityName + "\n(" + (carr.destCityCoord % 10000).ToString() + "," + (carr.destCityCoord / 10000).ToString() + ")";
                    user2Name.text = string.Empty;
                    user2Clan.text = string.Empty;
                    ControlCollection.setControlImage(avatar2, null);

                    NGUITools.SetActive(avatar2Frame, true);
                }

            }
            else
            {
                // A carriage headed for its home city is labelled as returning; otherwise it is
                // labelled as sending resources.
                if (carr.destCityId == carr.homeCityId)
                {
                    label.text = TextConstants.COMEBACK_CARRIAGE();    
                }
                else {
                    label.text = TextConstants.SENDING_RESOURCES(); 
                }

                user2Name.text = GameState.currentUser.login.ToString();                               

                

                // The receiver's clan label is hidden when the user has no clan (clanId 0 or
                // less).
                if (GameState.currentUser.clanId > 0)
                {
                    NGUITools.SetActive(user2Clan.gameObject, true);
                    user2Clan.text = GameState.currentUser.clan.name.ToString();
                }
                else {
                    NGUITools.SetActive(user2Clan.gameObject, false);
                }

                user2City.text = carr.destCityName + "\n(" + (carr.destCityCoord % 10000).ToString() + "," + (carr.destCityCoord / 10000).ToString() + ")";

                
                ControlCollection.setControlImage(avatar2, GameState.avatarList[GameState.currentUser.avatar] + "_129x129");

                NGUITools.SetActive(avatar2Frame, true);

            
                // A carriage coming from the clan hall shows the hall as the sender, using the
                // clan avatar with no frame.
                if (carr.lastCityId == GameState.currentUser.clan.clanHallId)
                {               
                    user1Name.text = carr.lastCityName;
                    user1Clan.text = GameState.currentUser.clan.name.ToString();
                    ControlCollection.setControlImage(avatar1, "guild_ava_" + GameState.currentUser.clan.avatar);
                    user1City.text = TextConstants.CLAN_HOUSE() + "\n(" + (carr.lastCityCoord % 10000).ToString() + "," + (carr.lastCityCoord / 10000).ToString() + ")";
                    NGUITools.SetActive(avatar1Frame, false);
                }
                else
                {
                    user1City.text = carr.lastCityName + "\n(" + (carr.lastCityCoord % 10000).ToString() + "," + (carr.lastCityCoord / 10000).ToString() + ")";
                    user1Name.text = string.Empty;
                    user1Clan.text = string.Empty;
                    ControlCollection.setControlImage(avatar1, null);

                    NGUITools.SetActive(avatar1Frame, true);
                }

                
            }


            // On carriage cards the More button is always shown and Accelerate always hidden; both
            // the card and More open the same trade detail window.
            GameObject more = ControlCollection.getControlChildByName(card, "More");
            GameObject accelerate = ControlCollection.getControlChildByName(card, "Accelerate");

            NGUITools.SetActive(more, true);
            NGUITools.SetActive(accelerate, false);


            ControlCollection.setOnClick(more, new IOpenTradeMovementDetailWindowClick(carr));
            ControlCollection.setOnClick(card, new IOpenTradeMovementDetailWindowClick(carr));

            UIProgress progressBar = ControlCollection.getControlChildByName(card, "ProgressBar").GetComponent<UIProgress>();
            UICountDown time = ControlCollection.getControlChildByName(card, "Time").GetComponent<UICountDown>();
            GameObject sprite = ControlCollection.getControlChildByName(card, "SpriteTime");

            NGUITools.SetActive(sprite, true);
            NGUITools.SetActive(progressBar.gameObject, true);
            NGUITools.SetActive(time.gameObject, true);
            // Times are used as they come. For example, a start of 500 and a finish of 620 give
            // full 120, and a server time of 560 gives passed 60 and a countdown of 60.
            progressBar.full = (int)(carr.moveFinish - carr.moveStart);
            progressBar.passed = (int)(ServerTimer.CurrentServerTimeInSecond - carr.moveStart);
            progressBar.start();
            time.time = progressBar.full - progressBar.passed;

            time.start();




            return card;
        }

        /// <summary>
        /// Rebuilds the whole list on every call: the slider is initialised, cleared and given an
        /// indent of 20. Army cards are added first, in the order of armyMovement.Keys, then
        /// carriage cards, under the block names "card" and "TradeCard".
        /// </summary>
        public override void update()
        {
            ControlHelper.selectBackCloseButton(header, this);
            ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>().text = TextConstants.ARMY_MOVE();

            slider.init();
            slider.clear();
            slider.indent = 20;

            // The empty message appears only when both collections are empty; one movement of
            // either kind is enough to build the list.
            if (GameState.armyMovement.Count > 0 || GameState.carriageMovement.Count > 0)
            {
                NGUITools.SetActive(noMoDesc.gameObject, false);

                foreach (int key in GameState.armyMovement.Keys)
                {
                        slider.addBlock(createCard(GameState.armyMovement[key]), "card");

                }

                foreach (Carriage carr in GameState.carriageMovement)
                {
                    slider.addBlock(createTradeCard(carr), "TradeCard");

                }
            }
            else
            {
                NGUITools.SetActive(noMoDesc.gameObject, true);
                noMoDesc.text = TextConstants.NO_ARMY_MOVE();
            }

            // After the rebuild, the scroll view returns to its start position and the spinner
            // raised by show is closed.
            scrollView.ResetPosition();
            CommonHelper.hideWaitSpinnerWindow();
        }
    }
}
