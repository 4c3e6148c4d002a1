/*
 * Builds a scrollable detail panel for either a group of moving armies or a single resource
 * carriage, filling a header card and then stacking cloned blocks in a vertical slider. The
 * constructor looks up the control's root and its hidden template children once. The army overload
 * of show stores its inputs and calls update, while the carriage overload stores the carriage and
 * calls update2. Both methods clear the slider, fill the header, then append blocks in display
 * order. For foreign armies, each header item and list section appears only once
 * houseOfShadowLevel reaches its own threshold. Own armies and clan attacks see everything.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{
    class ArmyMovementDetailControl : Control
    {
        /// <summary>
        /// Troop cards per row panel in the combined army section; a sixth troop kind starts a new
        /// panel.
        /// </summary>
        private const int unitInBlockCount = 5;
        /// <summary>
        /// Buff cards per row panel in the buffs section; a tenth buff starts a new panel.
        /// </summary>
        private const int buffInBlockCount = 9;
        /// <summary>
        /// Troop cards per row inside one member city panel; also used to turn that army's troop
        /// count into a number of rows that sizes the panel.
        /// </summary>
        private const int armyInBlockCount = 6;

        /// <summary>
        /// Reassigned on every rebuild from whichever header card is active, then wired to close
        /// this control.
        /// </summary>
        GameObject closeButton;
        UIScrollView scrollView;
        UIApexSlider slider;

        /// <summary>
        /// The self header serves own armies, clan attacks and every carriage; the opponent header
        /// serves foreign armies. Only one is active at a time.
        /// </summary>
        GameObject selfUserCard;
        GameObject enemUserCard;

        /// <summary>
        /// These objects are templates. update and update2 instantiate clones of them and hand the
        /// clones to the slider, so the templates themselves are never laid out or shown.
        /// </summary>
        GameObject spacer;
        GameObject unitPanel;
        GameObject unitCard;
        GameObject capacityPanel;
        GameObject notDefinedPanelTitle;
        GameObject notDefinedPanelLabel;
        

        GameObject buffPanel;
        GameObject buffCard;
        GameObject plusButton;

        GameObject cityPanel;
        GameObject cityUnitCard;

        GameObject tradePanel;

        /// <summary>
        /// Set by the army overload of show. Index 0 drives the header, and the whole list feeds
        /// the troop totals and the member panels.
        /// </summary>
        private List<Army> armies;
        private Carriage carr;

        /// <summary>
        /// Reveal level for foreign armies; update compares it with thresholds from 3 to 23, and
        /// overwrites it with 25 for mission type 3.
        /// </summary>
        private int houseOfShadowLevel;
        /// <summary>
        /// When true the army counts as own even if it left another city; own bonuses are then not
        /// substituted and the accelerate button is hidden.
        /// </summary>
        private bool isSoclanAttack;

        public ArmyMovementDetailControl()
        {
            // Every child lookup below searches under this root object, so it must be resolved
            // first.
            cntrl = ControlCollection.getInstance().getNamedGO("ArmyMovementDetail");

            GameObject scrollViewGO = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scrollViewGO.GetComponent<UIScrollView>();
            slider = scrollViewGO.GetComponent<UIApexSlider>();

            selfUserCard = getChildByName("ArmyMovementHeader");
            enemUserCard = getChildByName("ArmyMovementOpponentHeader");

            spacer = getChildByName("Spacer");
            unitCard = getChildByName("UnitCard");
            unitPanel = getChildByName("UnitsPanel");
            capacityPanel = getChildByName("CapacityPanel");

            buffCard = getChildByName("BuffCard");
            buffPanel = getChildByName("BuffPanel");
            plusButton = getChildByName("BuffPlusButton");

            cityPanel = getChildByName("CityPanel");
            cityUnitCard = getChildByName("CityUnitCard");

            tradePanel = getChildByName("TradePanel");


            notDefinedPanelTitle = getChildByName("NotDefinedTitle");
            notDefinedPanelLabel = getChildByName("NotDefinedLabel");

            CommonHelper.aspectRatioResizePanel(scrollViewGO.GetComponent<UIPanel>(), 2);
        }

        /// <summary>
        /// The list must hold at least one army, because update reads armies[0]. The fields are set
        /// before base.show and update, because update reads them rather than parameters.
        /// </summary>
        public void show(List<Army> armies, int houseOfShadowLevel, bool isSoclanAttack)
        {
            this.armies = armies;
            this.isSoclanAttack = isSoclanAttack;
            this.houseOfShadowLevel = houseOfShadowLevel;

            // The army view shows the two side background sprites and hides the bottom scroll
            // piece; update2 does the reverse, so each overload undoes what the other may have
            // left.
            UnityEngine.GameObject bg = ControlCollection.getControlChildByName(cntrl, "SliderBg");
            NGUITools.SetActive(ControlCollection.getControlChildByName(bg, "Sprite1"), true);
            NGUITools.SetActive(ControlCollection.getControlChildByName(bg, "Sprite2"), true);
            NGUITools.SetActive(ControlCollection.getControlChildByName(bg, "BottomScroll"), false);

            base.show();
            update();
        }

        /// <summary>
        /// Rebuilds the whole panel from the stored armies and reveal level: header, timing,
        /// mission type, then the combined army, capacity, buffs and member sections in that order.
        /// </summary>
        public override void update()
        {
            Army curArmy = armies[0];
            string imageUserSizeStr = string.Empty;
            string imageEnemySizeStr = string.Empty;

            #region System
            // Once the first army's arrival time is at or before the current server time, the
            // control is hidden.
            if (curArmy.moveFinish <= ServerTimer.getCurrentServerTime())
            {
                hide();
            }

            // Indexed by the mapped troop type 0 to 5 produced in the combined army loop; slot 0
            // covers types that map to 0, with an empty icon and name.
            string[] iconArray = new string[] { string.Empty, "troop_type_infantry", "troop_type_cavalry", "troop_type_shoot", 
                                                "troop_type_weapon", "troop_type_defense" };

            string[] nameArray = new string[] { string.Empty, TextConstants.INFANTRY_TEXT(), TextConstants.CAVALRY_TEXT(), 
                                                TextConstants.SHOOTER_TEXT(), TextConstants.MECHANIC_TEXT(), TextConstants.MECHANIC_TEXT() 
                                            };

            // Clearing and re-initialising the slider and resetting the scroll position lets
            // update run again on the same instance without stacking old blocks below new ones.
            slider.clear();
            slider.init();
            scrollView.ResetPosition();
            #endregion


            #region Users
            // Own armies put the large 129x129 avatar on the sender side and the small 74x74 one
            // on the destination side; foreign armies swap the two sizes.
            bool isOwnArmy = curArmy.homeCityId == GameState.currentCity.id || isSoclanAttack;
            GameObject cardController;
            if (isOwnArmy)
            {
                cardController = selfUserCard;
                NGUITools.SetActive(selfUserCard, true);
                NGUITools.SetActive(enemUserCard, false);
                imageUserSizeStr = "_129x129";
                imageEnemySizeStr = "_74x74";
            }
            else
            {
                cardController = enemUserCard;
                NGUITools.SetActive(selfUserCard, false);
                NGUITools.SetActive(enemUserCard, true);
                imageUserSizeStr = "_74x74";
                imageEnemySizeStr = "_129x129";
            }

            // Both headers carry children with the same names, so every lookup from here on goes
            // through the chosen header.
            closeButton = ControlCollection.getControlChildByName(cardController, "Close");
            ControlCollection.setOnClick(closeButton, new ICloseClick(this, false));

            UILabel user1Name = ControlCollection.getControlChildByName(cardController, "User1Name").GetComponent<UILabel>();
            UILabel user1City = ControlCollection.getControlChildByName(cardController, "User1City").GetComponent<UILabel>();
            UILabel user1Clan = ControlCollection.getControlChildByName(cardController, "User1Clan").GetComponent<UILabel>();

            UILabel user2Name = ControlCollection.getControlChildByName(cardController, "User2Name").GetComponent<UILabel>();
            UILabel user2City = ControlCollection.getControlChildByName(cardController, "User2City").GetComponent<UILabel>();
            UILabel user2Clan = ControlCollection.getControlChildByName(cardController, "User2Clan").GetComponent<UILabel>();

            GameObject user1Avatar = ControlCollection.getControlChildByName(cardController, "User1Avatar");
            GameObject user2Avatar = ControlCollection.getControlChildByName(cardController, "User2Avatar");

            GameObject user1Frame = ControlCollection.getControlChildByName(cardController, "Frame1");
            GameObject user2Frame = ControlCollection.getControlChildByName(cardController, "Frame2");

            // Mission type 3 raises the level to 25, above every threshold, so all details show;
            // the field keeps 25 for any later update call on this instance.
            if (curArmy.missionType == 3)
            {
                houseOfShadowLevel = 25;
            }

            // Level 3 reveals the sender's name and avatar. Names longer than 13 characters are
            // cut to 13 plus "...", so a 20-character name shows as 16 characters.
            if (isOwnArmy || houseOfShadowLevel >= 3)
            {
                if (curArmy.lastUserName != null)
                {
                    if (curArmy.lastUserName.Length > 13)
                    {
                        user1Name.text = curArmy.lastUserName.Substring(0, 13) + "...";
                    }
                    else
                    {
                        user1Name.text = curArmy.lastUserName;
                    }
                }
                else
                {
                    user1Name.text = string.Empty;
                }

                // Mission type 4 with a field avatar uses that image at 100x85 inside the wider
                // frame. Every other case takes avatarList at index lastUserAvatar plus the size
                // suffix chosen above.
                switch (curArmy.missionType)
                {
                    case 4: 
                        if (curArmy.fieldAvatar != null)
                        {
                            ControlCollection.setControlImage(user1Avatar, curArmy.fieldAvatar + "_100x85"); 
                            ControlCollection.setControlImage(user1Frame, "avatar_frame_122x111");
                        }
                        else
                        {
                            ControlCollection.setControlImage(user1Avatar, GameState.avatarList[curArmy.lastUserAvatar] + imageUserSizeStr);
                            ControlCollection.setControlImage(user1Frame, "avatar_frame_129x129");
                        }
                        break;
                    default:
                        ControlCollection.setControlImage(user1Avatar, GameState.avatarList[curArmy.lastUserAvatar] + imageUserSizeStr);
                        NGUITools.SetActive(user1Frame, true);
                        break;
                }
            }
            else
            {
                // Only the name is masked here; the avatar and frame keep whatever they showed
                // before.
                user1Name.text = "???";
            }
           

            // Coordinates are packed as row times 10000 plus column: 1230045 gives column 45 and
            // row 123, shown as "(45,123)" under the city name. Level 5 reveals them.
            if (isOwnArmy || houseOfShadowLevel >= 5)
            {
                string colombm = string.Empty + curArmy.lastCityCoord % 10000;
                string rowb = string.Empty + curArmy.lastCityCoord / 10000;
                user1City.text = curArmy.lastCityName + "\n(" + colombm + "," + rowb + ")";
            }
            else 
            {
                user1City.text = "???";
            }

            // Level 11 reveals the sender's clan.
            if (isOwnArmy || houseOfShadowLevel >= 11)
            {
                user1Clan.text = curArmy.lastClanName;
            }
            else
            {
                user1Clan.text = "???";
            }
            
            // The destination side is filled in full whatever the reveal level.
            user2Name.text = curArmy.destUserName;

            // Mission type 6 shows the field avatar at 100x85 with the wider frame; other types
            // use the destination user's avatar at the destination size.
            if (curArmy.missionType != 6)
            {
                ControlCollection.setControlImage(user2Avatar, GameState.avatarList[curArmy.destUserAvatar] + imageEnemySizeStr);
                ControlCollection.setControlImage(user2Frame, "avatar_frame_74x74");
            }
            else
            {
                ControlCollection.setControlImage(user2Avatar, curArmy.fieldAvatar + "_100x85");
                ControlCollection.setControlImage(user2Frame, "avatar_frame_122x111");
            }

            string colomb = string.Empty + curArmy.destCityCoord % 10000;
            string row = string.Empty + curArmy.destCityCoord / 10000;
            user2City.text = curArmy.destCityName + "\n(" + colomb + "," + row + ")";

            user2Clan.text = curArmy.destClanName;
            #endregion

            #region ProgressBar
            UIProgress viewProgress = ControlCollection.getControlChildByName(cardController, "ProgressBar").GetComponent<UIProgress>();
            UICountDown countDown = ControlCollection.getControlChildByName(cardController, "Time").GetComponent<UICountDown>();
            GameObject clockImg = ControlCollection.getControlChildByName(cardController, "SpriteTime");

            // Level 7 reveals timing. Each difference is cast to int and then integer-divided by
            // 1000: start 0 and finish 90500 give full 90. passed is computed the same way from
            // the current server time, and the countdown gets what remains.
            if (isOwnArmy || houseOfShadowLevel >= 7)
            {
                NGUITools.SetActive(clockImg, true);
                NGUITools.SetActive(viewProgress.gameObject, true);
                NGUITools.SetActive(countDown.gameObject, true);

                viewProgress.full = (int)(curArmy.moveFinish - curArmy.moveStart) / 1000;
                viewProgress.passed = (int)(ServerTimer.getCurrentServerTime() - curArmy.moveStart) / 1000;
                viewProgress.start();

                countDown.time = viewProgress.full - viewProgress.passed;
                // Registers this control with the countdown as its update target.
                countDown.updateControlWhenFinish = this;
                countDown.start();
            }
            else
            {
                NGUITools.SetActive(clockImg, false);
                NGUITools.SetActive(viewProgress.gameObject, false);
                NGUITools.SetActive(countDown.gameObject, false);
            }
            #endregion

            #region Mission Type

            UILabel missionTypeText = ControlCollection.getControlChildByName(cardController, "MissionType").GetComponent<UILabel>();
            GameObject missionTypeImage = ControlCollection.getControlChildByName(cardController, "MissionIcon");

            // The icon base defaults to encampment. Mission types not listed leave the label with
            // its previous text.
            string missionimageName = "encampment";
            switch (curArmy.missionType)
            {
                case 4:
                    missionTypeText.text = TextConstants.COMEBACK();
                    missionimageName = "encampment";
                    break;
                case 1:
                    missionTypeText.text = TextConstants.MASSACRE();
                    missionimageName = "massacre";
                    break;
                case 3:
                    missionTypeText.text = TextConstants.DEFENCE();
                    missionimageName = "defence";
                    break;
                case 2:
                    missionTypeText.text = TextConstants.MISSION_TYPE_PLUNDER();
                    missionimageName = "rob";
                    break;
                case 5:
                    missionTypeText.text = TextConstants.SCOUT();
                    missionimageName = "intelligence";
                    break;
                case 6:

                    // Mission 6 is labelled defence when the destination user matches the home
                    // city's user, otherwise capture; both use the rob icon.
                    if (curArmy.destUserName == curArmy.homeCityUserName) 
                    {
                        missionTypeText.text = TextConstants.DEFENCE();
                    }
                    else
                    {
                        missionTypeText.text = TextConstants.CAPTURE();
                    }
                    missionimageName = "rob";
                    break;
            }

            // Own armies get the _green variant and foreign armies the _red variant of the chosen
            // icon.
            if (isOwnArmy)
            {
                missionimageName += "_green";
            }
            else
            {
                missionimageName += "_red";
            }

            ControlCollection.setControlImage(missionTypeImage, missionimageName);

            // The icon and label are always filled, but they are only shown from level 9.
            if (isOwnArmy || houseOfShadowLevel >= 9)
            {
                NGUITools.SetActive(missionTypeImage, true);
                NGUITools.SetActive(missionTypeText.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(missionTypeImage, false);
                NGUITools.SetActive(missionTypeText.gameObject, false);
            }

            #endregion

            #region Accelerate
            // For own armies the button opens acceleration with type 4 and this army's id; it is
            // hidden again when the flag for a clan attack is set.
            if (isOwnArmy)
            {
                GameObject accelerate = ControlCollection.getControlChildByName(cardController, "Accelerate");
                ControlCollection.setOnClick(accelerate, new IOpenAccelerateWindowClick(null, 4, curArmy.id));
            
                NGUITools.SetActive(accelerate, !isSoclanAttack);
            }
            #endregion
          
            #region GlobalArmy
            // A spacer clone heads the combined army section with its title text.
            GameObject spacerClone = Object.Instantiate(spacer) as GameObject;
            NGUITools.SetActive(spacerClone, true);
            UILabel spText = ControlCollection.getControlChildByName(spacerClone, "Text").GetComponent<UILabel>();
            spText.text = TextConstants.ATTACK_GLOBAL_ARMY();


            slider.addBlock(spacerClone, "spacerGlobalArmy");

            // One pass over every troop of every army builds the grand total, a count per troop id
            // and a count per mapped type. All three are computed at every level; the level then
            // decides which one is shown.
            int totalTroops = 0;
            Dictionary<int, int> globalTroopCounter = new Dictionary<int, int>();
            Dictionary<int, int> globalTroopTypeCounter = new Dictionary<int, int>();

            foreach (Army army in armies)
            {
                foreach (Troop troop in army.troops)
                {
                    if (!globalTroopCounter.ContainsKey(troop.troopInfo.id))
                    {
                        globalTroopCounter.Add(troop.troopInfo.id, 0);
                    }
                    globalTroopCounter[troop.troopInfo.id] += troop.count;

                    totalTroops += troop.count;

                    // Type mapping: 5 becomes 4, 10 becomes 5, any other value above 5 becomes 0,
                    // and 1 to 4 stay as they are. A type 10 troop is counted under key 5, whose
                    // icon is troop_type_defense.
                    int type = troop.troopInfo.type;
                    if (type == 5)
                    {
                        type = 4;
                    }
                    else if (type == 10)
                    {
                        type = 5;
                    }
                    else if (type > 5)
                    {
                        type = 0;
                    }

                    if (!globalTroopTypeCounter.ContainsKey(type))
                    {
                        globalTroopTypeCounter.Add(type, 0);
                    }
                    globalTroopTypeCounter[type] += troop.count;
                    
                }
            }

            // From level 17 the section is shown. Own armies and level 21 list each troop id with
            // exact counts; levels 17 to 20 list mapped types using the two arrays. Below 17 two
            // placeholder blocks take its place.
            if (isOwnArmy || houseOfShadowLevel >= 17)
            {
                var counter = 0;
                var unitPanelClone = Object.Instantiate(unitPanel) as GameObject;

                // tt records the same choice as dic, for use inside the loop.
                Dictionary<int, int> dic = (isOwnArmy || houseOfShadowLevel >= 21) ? globalTroopCounter : globalTroopTypeCounter;
                bool tt = (isOwnArmy || houseOfShadowLevel >= 21);
                
                //Для каждого юнита показываем информацию
                foreach (KeyValuePair<int, int> keyValue in dic)
                {
                    // Zero counts are skipped without advancing counter, so no empty column is
                    // left.
                    if (keyValue.Value == 0) continue; //Если в армии нет юнитов, то скипаем 

                    // At every multiple of 5 the previous panel is added and a fresh one is
                    // created. With 7 kinds, counters 0 to 4 fill the first panel, which is added
                    // when counter reaches 5; 5 and 6 fill the second, added after the loop. If
                    // nothing is counted, the panel made before the loop is added empty.
                    if (counter % unitInBlockCount == 0)
                    {
                        if (counter != 0)
                        {
                            slider.addBlock(unitPanelClone, "globalArmy" + (counter / unitInBlockCount));
                        }

                        //Обновляем панель 
                        unitPanelClone = Object.Instantiate(unitPanel) as GameObject;
                    }

                    int pos = counter % unitInBlockCount;

                    //Информация о юните в текущем столбце
                    var cardClone = Object.Instantiate(unitCard) as GameObject;
                    GameObject unitImageObject = ControlCollection.getControlChildByName(cardClone, "Icon");

                    UILabel unitName =  ControlCollection.getControlChildByName(cardClone, "Name").GetComponent<UILabel>();
                    UILabel countName = ControlCollection.getControlChildByName(cardClone, "Count").GetComponent<UILabel>();
                    if (tt)
                    {
                        // troopShop is looked up by troop id for the image and display name.
                        TroopInfo dsc = GameState.troopShop[keyValue.Key];
                        ControlCollection.setControlImage(unitImageObject, dsc.image);
                        unitName.text = dsc.name;
                        countName.text = string.Empty + keyValue.Value;
                    }
                    else
                    {
                        ControlCollection.setControlImage(unitImageObject, iconArray[keyValue.Key]);
                        unitName.text = nameArray[keyValue.Key];
                        
                        // Level 19 shows a rough count from the helper; below that the count reads
                        // "???".
                        if (isOwnArmy || houseOfShadowLevel >= 19)
                        {
                            countName.text = CommonHelper.getRoughlyCount(keyValue.Value);
                        }
                        else
                        {
                            countName.text = "???";
                        }
                    }
                   
                    NGUITools.AddChildWithoutInstantiating(unitPanelClone, cardClone);

                    // Cards run left to right from the panel's left edge. With a 500-wide panel
                    // and 100-wide cards, position 0 lands at -200 and position 4 at 200.
                    int flatPos = ((-unitPanelClone.GetComponent<UISprite>().width / 2) + (cardClone.GetComponent<UISprite>().width / 2) + (cardClone.GetComponent<UISprite>().width * pos));
                    cardClone.transform.localPosition = new Vector3(flatPos, 0);
                    cardClone.name = "uCard" + keyValue.Key;

                    NGUITools.SetActive(cardClone, true);

                    counter++;
                }
                slider.addBlock(unitPanelClone, "globalArmy" + (counter / unitInBlockCount));
            }
            else
            {
                var npt = Object.Instantiate(notDefinedPanelTitle) as GameObject;
                slider.addBlock(npt, "ndfPanArm");

                npt = Object.Instantiate(notDefinedPanelLabel) as GameObject;
                slider.addBlock(npt, "ndfLabArm");
            }

            // The capacity panel is appended after the troop section at every level; level 13
            // reveals the total.
            GameObject capcityPanelClone = Object.Instantiate(capacityPanel) as GameObject;
            NGUITools.SetActive(capcityPanelClone, true);
            UILabel armySize = ControlCollection.getControlChildByName(capcityPanelClone, "AttackCount").GetComponent<UILabel>();
            
            if (isOwnArmy || houseOfShadowLevel >= 13)
            {
                armySize.text = totalTroops.ToString();
            }
            else
            {
                armySize.text = "???";
            }
            
            slider.addBlock(capcityPanelClone, "capacityPanel");
            #endregion

            #region GlobalBuffs
            // Level 23 reveals the buffs section.
            if (isOwnArmy || houseOfShadowLevel >= 23)
            {
                GameObject spacerBuffs = Object.Instantiate(spacer) as GameObject;
                NGUITools.SetActive(spacerBuffs, true);
                UILabel spTextBuff = ControlCollection.getControlChildByName(spacerBuffs, "Text").GetComponent<UILabel>();
                spTextBuff.text = TextConstants.USED_BUFFS();

                slider.addBlock(spacerBuffs, "spacerBuffs");

                int counterBuffs = 0;

                GameObject buffPanelClone = null;

                List<Bonus> bonuses = curArmy.bonuses;

                // For own armies outside a clan attack, the army's own bonus list is cleared and
                // refilled from the current user's active bonuses, so the army object carries
                // these afterwards.
                if (isOwnArmy && !isSoclanAttack)
                {
                    bonuses.Clear();
                    foreach (UserBonus userBonus in GameState.currentUser.bonuses.Values)
                    {
                        bonuses.Add(new Bonus(userBonus.bonus.bonusType, userBonus.bonus.bonusAmount));
                    }
                }

                for (int i = 0, countField = bonuses.Count; i < countField; i++)
                {
                    // dicBonusTypes supplies the image, subimage, description and amount format
                    // for each bonus type.
                    BonusType bonusType = GameState.dicBonusTypes[bonuses[i].bonusType];

                    var cardClone = Object.Instantiate(buffCard) as GameObject;
                    GameObject icon = ControlCollection.getControlChildByName(cardClone, "Icon");
                    GameObject subIcon = ControlCollection.getControlChildByName(cardClone, "SubIcon");

                    if (bonusType.image != null)
                    {
                        ControlCollection.setControlImage(icon, bonusType.image);
                    }
                    if (bonusType.subimage != null)
                    {
                        ControlCollection.setControlImage(subIcon, bonusType.subimage);
                    }

                    // The tooltip text is the description, followed by a newline and the formatted
                    // amount when descriptionPercents is set. A format containing "%" gets the
                    // amount times 100, and positive amounts gain a "+": 0.5 with a format of
                    // "{0}%" becomes "+50%". Negative amounts keep their own minus sign, and zero
                    // gets no sign.
                    string text = bonusType.description;

                    if (bonusType.descriptionPercents != null)
                    {
                        text += "\n";

                        var descriptionAmount = bonuses[i].bonusAmount.ToString();

                        if (bonusType.descriptionPercents.Contains("%"))
                        {
                            descriptionAmount = (bonuses[i].bonusAmount * 100 ).ToString();
                        }
                        
                        if (bonuses[i].bonusAmount > 0)
                        {
                            descriptionAmount = "+"+ descriptionAmount;
                        }

                        text += string.Format(bonusType.descriptionPercents, descriptionAmount);
                    }

                    // Tapping the card attaches a tooltip with this text.
                    ControlCollection.setOnClick(cardClone, new IAttachToolTipClick(cardClone, text, 4));

                    // Paging works as in the troop section, with 9 cards per panel. buffPanelClone
                    // stays null until the first bonus, so with no bonuses only the spacer is
                    // added.
                    if (counterBuffs % buffInBlockCount == 0)
                    {
                        if (counterBuffs != 0)
                        {
                            slider.addBlock(buffPanelClone, "globalBuff" + (counterBuffs / buffInBlockCount));
                        }

                        //Обновляем панель 
                        buffPanelClone = Object.Instantiate(buffPanel) as GameObject;
                    }

                    int allPos = counterBuffs % buffInBlockCount;

                    // Card width is read before the card is parented and is then used for both the
                    // offset and the column step.
                    int cardWidth = cardClone.GetComponent<UISprite>().width;
                    NGUITools.AddChildWithoutInstantiating(buffPanelClone, cardClone);

                    int cardPos = ((-buffPanelClone.GetComponent<UISprite>().width / 2) + (cardWidth / 2) + (cardWidth * allPos));
                    cardClone.transform.localPosition = new Vector3(cardPos, 0);

                    NGUITools.SetActive(cardClone, true);

                    counterBuffs++;
                }

                if (buffPanelClone != null)
                {
                    slider.addBlock(buffPanelClone, "globalBuff" + (counterBuffs / buffInBlockCount));
                }
            }
            #endregion

            #region Members

            // Level 21 reveals one panel per army, listing its city and troops.
            if (isOwnArmy || houseOfShadowLevel >= 21)
            {
                GameObject spacerMembers = Object.Instantiate(spacer) as GameObject;
                NGUITools.SetActive(spacerMembers, true);
                UILabel spTextMembers = ControlCollection.getControlChildByName(spacerMembers, "Text").GetComponent<UILabel>();
                spTextMembers.text = TextConstants.ATTACK_MEMBERS();

                slider.addBlock(spacerMembers, "spacerMembers");

                foreach (Army army in armies)
                {
                    // flag turns true once the army has at least one troop; a panel with no troops
                    // is destroyed instead of added.
                    bool flag = false; //Показываем эту карточку или нет

                    GameObject cityPanelClone = Object.Instantiate(cityPanel) as GameObject;
                    UILabel userName = ControlCollection.getControlChildByName(cityPanelClone, "UserName").GetComponent<UILabel>();
                    UILabel cityName = ControlCollection.getControlChildByName(cityPanelClone, "CityName").GetComponent<UILabel>();
                    UILabel cityCoord = ControlCollection.getControlChildByName(cityPanelClone, "CityCoord").GetComponent<UILabel>();
                    GameObject splitline = ControlCollection.getControlChildByName(cityPanelClone, "Splitline");

                    string un;
                    string cn;
                    int cc;
                    // When the army's home city equals its last city, the panel shows the last
                    // user, city and coordinates; otherwise it shows the destination ones.
                    if (army.homeCityId == army.lastCityId)
                    {
                        un = army.lastUserName;
                        cn = army.lastCityName;
                        cc = army.lastCityCoord;
                    }
                    else
                    {
                        un = army.destUserName;
                        cn = army.destCityName;
                        cc = army.destCityCoord;
                    }

                    userName.text = un;
                    cityName.text = cn;

                    int cityCol = cc % 10000;
                    int cityRow = cc / 10000;
                    cityCoord.text = "(" + cityCol + ", " + cityRow + ")";

                    // The row count rounds up: 7 troops give 1 full row plus a remainder of 1, so
                    // 2 rows, and the panel height is doubled. 0 troops give 0 rows, but that
                    // panel is destroyed anyway.
                    int c = army.troops.Count;
                    int rows = c / armyInBlockCount;

                    if (c % armyInBlockCount > 0)
                    {
                        rows++;
                    }

                    cityPanelClone.GetComponent<UISprite>().height *= rows;

                    // The grid starts at a fixed offset in the panel's local space. Each card
                    // steps right by its scaled width; after 6 columns x resets and y moves by the
                    // scaled height.
                    int xC = -153;
                    int yC = 10;

                    int xCounter = 0, yCounter = 0;
                    foreach (Troop troop in army.troops)
                    {
                        flag = true;

                        GameObject unitCityCard = Object.Instantiate(cityUnitCard) as GameObject;
                        GameObject imageCardImage = ControlCollection.getControlChildByName(unitCityCard, "Icon");
                        UILabel imageCardCount = ControlCollection.getControlChildByName(unitCityCard, "Count").GetComponent<UILabel>();

                        ControlCollection.setControlImage(imageCardImage, troop.troopInfo.image);
                        imageCardCount.text = troop.count.ToString();

                        int xD = (int)(unitCityCard.GetComponent<UISprite>().width * unitCityCard.transform.localScale.x);
                        int yD = (int)(unitCityCard.GetComponent<UISprite>().height * unitCityCard.transform.localScale.x);

                        NGUITools.AddChildWithoutInstantiating(cityPanelClone, unitCityCard);

                        int xPos = xC + xD * xCounter;
                        int yPos = yC + yD * yCounter;

                        unitCityCard.transform.localPosition = new Vector3(xPos, yPos);
                        NGUITools.SetActive(unitCityCard, true);

                        xCounter++;
                        if (xCounter == armyInBlockCount)
                        {
                            xCounter = 0;
                            yCounter++;
                        }
                    }
                    // The split line moves half the resized height below the centre, which is the
                    // panel's bottom edge.
                    int splitLineYOffset = -cityPanelClone.GetComponent<UISprite>().height / 2;
                    splitline.transform.localPosition = new Vector3(0, splitLineYOffset);

                    if (flag)
                    {
                        NGUITools.SetActive(cityPanelClone, true);
                        // The block key uses the army's home city id.
                        slider.addBlock(cityPanelClone, "cityPanel" + army.homeCityId);
                    }
                    else
                    {
                        //Удаляем ссылку ячейку
                        Object.Destroy(cityPanelClone);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Carriage entry point: stores the carriage, shows the control and builds it with update2.
        /// The armies and reveal level are left as they are.
        /// </summary>
        public void show(Carriage carr )
        {
            this.carr = carr;
            base.show();
            update2();
        }

        /// <summary>
        /// Rebuilds the panel for one carriage. It always uses the self header, hides acceleration
        /// and sets no reveal gating.
        /// </summary>
        public void update2()
        {
            slider.clear();
            slider.init();
            scrollView.ResetPosition();
            UnityEngine.GameObject bg = ControlCollection.getControlChildByName(cntrl, "SliderBg");
            NGUITools.SetActive(ControlCollection.getControlChildByName(bg, "Sprite1"), false);
            NGUITools.SetActive(ControlCollection.getControlChildByName(bg, "Sprite2"), false);
            NGUITools.SetActive(ControlCollection.getControlChildByName(bg, "BottomScroll"), true);

            #region Users

            GameObject cardController = selfUserCard;
            NGUITools.SetActive(selfUserCard, true);
            NGUITools.SetActive(enemUserCard, false);

            closeButton = ControlCollection.getControlChildByName(cardController, "Close");
            ControlCollection.setOnClick(closeButton, new ICloseClick(this, false));

            GameObject accelerate = ControlCollection.getControlChildByName(cardController, "Accelerate");
            NGUITools.SetActive(accelerate, false );

            UILabel user1Name = ControlCollection.getControlChildByName(cardController, "User1Name").GetComponent<UILabel>();
            UILabel user1City = ControlCollection.getControlChildByName(cardController, "User1City").GetComponent<UILabel>();
            UILabel user1Clan = ControlCollection.getControlChildByName(cardController, "User1Clan").GetComponent<UILabel>();

            UILabel user2Name = ControlCollection.getControlChildByName(cardController, "User2Name").GetComponent<UILabel>();
            UILabel user2City = ControlCollection.getControlChildByName(cardController, "User2City").GetComponent<UILabel>();
            UILabel user2Clan = ControlCollection.getControlChildByName(cardController, "User2Clan").GetComponent<UILabel>();

            GameObject user1Avatar = ControlCollection.getControlChildByName(cardController, "User1Avatar");
            GameObject user2Avatar = ControlCollection.getControlChildByName(cardController, "User2Avatar");

            GameObject user1Frame = ControlCollection.getControlChildByName(cardController, "Frame1");
            GameObject user2Frame = ControlCollection.getControlChildByName(cardController, "Frame2");

            #endregion

            #region Mission Type

            UILabel missionCarriage = ControlCollection.getControlChildByName(cardController, "MissionType").GetComponent<UILabel>();
            GameObject missionImage = ControlCollection.getControlChildByName(cardController, "MissionIcon");

            // Carriages always use the green cart icon.
            string missionimageName = "cart_green";
            ControlCollection.setControlImage(missionImage, missionimageName);
            #endregion

            // If the current city is the carriage's last city, the user is the sender: the left
            // side shows the current user, and the right side shows the destination. A clan hall
            // destination gets the guild avatar, the clan name and the clan house label with its
            // frame hidden. Any other destination shows only the city and coordinates, with the
            // avatar cleared.
            if (GameState.currentCity.id == carr.lastCityId)
            {
                missionCarriage.text = TextConstants.SENDING_RESOURCES();
                user1Name.text = GameState.currentUser.login.ToString();
                user1Clan.text = GameState.currentUser.clan.name.ToString();
                user1City.text = carr.lastCityName + "\n(" + (carr.lastCityCoord % 10000).ToString() + "," + (carr.lastCityCoord / 10000).ToString() + ")";
                ControlCollection.setControlImage(user1Avatar, GameState.avatarList[GameState.currentUser.avatar] + "_129x129");
                NGUITools.SetActive(user1Frame, true);
                if (carr.destCityId == GameState.currentUser.clan.clanHallId)
                {
                    user2Name.text = carr.destCityName;
                    user2Clan.text = GameState.currentUser.clan.name.ToString();
                    ControlCollection.setControlImage(user2Avatar, "guild_ava_"+ GameState.currentUser.clan.avatar);
                    Log.e("GameState.currentUser.clan.avatar = " + GameState.currentUser.clan.avatar);
                    user2City.text = TextConstants.CLAN_HOUSE()+"\n(" + (carr.destCityCoord % 10000).ToString() + "," + (carr.destCityCoord / 10000).ToString() + ")";
                    NGUITools.SetActive(user2Frame, false);
                }
                else
                {
                    user2City.text = carr.destCityName + "\n(" + (carr.destCityCoord % 10000).ToString() + "," + (carr.destCityCoord / 10000).ToString() + ")";
                    user2Name.text = string.Empty;
                    user2Clan.text = string.Empty;
                    ControlCollection.setControlImage(user2Avatar, null);
                    NGUITools.SetActive(user2Frame, true);
                }
            }
            else
            {
                // Otherwise the current user fills the right side. The label reads comeback when
                // the destination is the carriage's home and sending otherwise. The left side
                // comes from the last city, with the same clan hall handling.
                if (carr.destCityId == carr.homeCityId)
                {
                    missionCarriage.text = TextConstants.COMEBACK_CARRIAGE();
                }
                else
                {
                    missionCarriage.text = TextConstants.SENDING_RESOURCES();
                }
                user2Name.text = GameState.currentUser.login.ToString();
                user2Clan.text = GameState.currentUser.clan.name.ToString();
                user2City.text = carr.destCityName + "\n(" + (carr.destCityCoord % 10000).ToString() + "," + (carr.destCityCoord / 10000).ToString() + ")";
                ControlCollection.setControlImage(user2Avatar, GameState.avatarList[GameState.currentUser.avatar] + "_74x74");
                NGUITools.SetActive(user2Frame, true);
                if (carr.lastCityId == GameState.currentUser.clan.clanHallId)
                {
                    user1Name.text = carr.lastCityName;
                    user1Clan.text = GameState.currentUser.clan.name.ToString();
                    ControlCollection.setControlImage(user1Avatar, "guild_ava_" + GameState.currentUser.clan.avatar);
                    user1City.text = TextConstants.CLAN_HOUSE()+"\n(" + (carr.lastCityCoord % 10000).ToString() + "," + (carr.lastCityCoord / 10000).ToString() + ")";
                    NGUITools.SetActive(user1Frame, false);
                }
                else
                {
                    user1City.text = carr.lastCityName + "\n(" + (carr.lastCityCoord % 10000).ToString() + "," + (carr.lastCityCoord / 10000).ToString() + ")";
                    user1Name.text = string.Empty;
                    user1Clan.text = string.Empty;
                    ControlCollection.setControlImage(user1Avatar, null);
                    NGUITools.SetActive(user1Frame, true);
                }
            }

            UIProgress viewProgress = ControlCollection.getControlChildByName(cardController, "ProgressBar").GetComponent<UIProgress>();
            UICountDown countDown = ControlCollection.getControlChildByName(cardController, "Time").GetComponent<UICountDown>();
            GameObject clockImg = ControlCollection.getControlChildByName(cardController, "SpriteTime");

            NGUITools.SetActive(clockImg, true);
            NGUITools.SetActive(viewProgress.gameObject, true);
            NGUITools.SetActive(countDown.gameObject, true);

            // Carriage times are used without division against CurrentServerTimeInSecond: start
            // 100, finish 400 and now 250 give full 300, passed 150 and a countdown of 150.
            viewProgress.full = (int)(carr.moveFinish - carr.moveStart);
            viewProgress.passed = (int)(ServerTimer.CurrentServerTimeInSecond - carr.moveStart);
            viewProgress.start();

            countDown.time = viewProgress.full - viewProgress.passed;
            countDown.start();

            // A spacer clone is reused as a header showing the carriage count.
            GameObject countCarriageClone = Object.Instantiate(spacer) as GameObject;
            NGUITools.SetActive(countCarriageClone, true);
            UILabel countCarriage = ControlCollection.getControlChildByName(countCarriageClone, "Text").GetComponent<UILabel>();
            countCarriage.text = TextConstants.CARRIAGE_COUNT2() + " " + carr.count.ToString();
            slider.addBlock(countCarriageClone, "spacerMembers");

            GameObject mainFields = Object.Instantiate(tradePanel) as GameObject;
            NGUITools.SetActive(mainFields, true);

            // fromMarket 1 fills the four basic resources and 2 fills only silver after tax. Any
            // other value fills all six. Labels that are not filled keep the template's text.
            if (carr.fromMarket == 1)
            {
                //food, stone, wood, iron
                UILabel foodCount = ControlCollection.getControlChildByName(mainFields, "FoodCount").GetComponent<UILabel>();
                foodCount.text = carr.food.ToString();
                UILabel stoneCount = ControlCollection.getControlChildByName(mainFields, "StoneCount").GetComponent<UILabel>();
                stoneCount.text = carr.stone.ToString();
                UILabel woodCount = ControlCollection.getControlChildByName(mainFields, "WoodCount").GetComponent<UILabel>();
                woodCount.text = carr.wood.ToString();
                UILabel ironCount = ControlCollection.getControlChildByName(mainFields, "IronCount").GetComponent<UILabel>();
                ironCount.text = carr.iron.ToString();
            }
            else if (carr.fromMarket == 2)
            {
                // Silver is shown net of tax and rounded: 1000 at a tax of 0.15 shows 850.
                int currentSilver = (int)System.Math.Round((carr.silver * (1 - carr.tax)));
                UILabel silverCount = ControlCollection.getControlChildByName(mainFields, "SilverCount").GetComponent<UILabel>();
                silverCount.text = currentSilver.ToString();
            }
            else
            {
                //food, stone, wood, iron, blood, silver
                UILabel foodCount = ControlCollection.getControlChildByName(mainFields, "FoodCount").GetComponent<UILabel>();
                foodCount.text = carr.food.ToString();
                UILabel stoneCount = ControlCollection.getControlChildByName(mainFields, "StoneCount").GetComponent<UILabel>();
                stoneCount.text = carr.stone.ToString();
                UILabel woodCount = ControlCollection.getControlChildByName(mainFields, "WoodCount").GetComponent<UILabel>();
                woodCount.text = carr.wood.ToString();
                UILabel ironCount = ControlCollection.getControlChildByName(mainFields, "IronCount").GetComponent<UILabel>();
                ironCount.text = carr.iron.ToString();
                UILabel bloodCount = ControlCollection.getControlChildByName(mainFields, "BloodCount").GetComponent<UILabel>();
                bloodCount.text = carr.essence.ToString();
                UILabel silverCount = ControlCollection.getControlChildByName(mainFields, "SilverCount").GetComponent<UILabel>();
                silverCount.text = carr.silver.ToString();
            }
            // The trade panel is appended last, below the count header.
            slider.addBlock(mainFields, "tradesPanel");
        }
    }
}
