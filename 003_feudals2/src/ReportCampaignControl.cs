/*
 * Builds the campaign battle report window as a stack of blocks in a scrolling slider. The stack
 * holds an outcome header with time and report number, an optional reward section, a title line,
 * one summary row per side and a two-column grid of unit and building cards. The constructor finds
 * the window and its hidden template objects once. show(Report) stores the report, wires the close
 * buttons and then calls show() and update(). update() clones templates from the stored report
 * into the slider, so show(Report) must run before update, and hide() rewinds the scroll view so
 * the next report opens at the top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2 {
    /// <summary>
    /// Keeps references to the campaign report window and to its template GameObjects; update never
    /// changes the templates themselves but Instantiates copies and hands those copies to the
    /// slider.
    /// </summary>
    class ReportCampaignControl : Control {
        /// <summary>
        /// Header objects come in win/loss pairs; only one header is active at a time, and both
        /// close buttons get a handler so whichever header is showing works.
        /// </summary>
        GameObject reportHeaderFail, reportHeaderWin, loseClose, winClose;
        UILabel loseDateTime, loseReportNum, winDateTime, winReportNum;
        /// <summary>
        /// Templates for the title line, the closing details block and the per-side summary rows,
        /// chosen in update by the outcome and by whether the current user was the first attacker.
        /// </summary>
        GameObject winTitle, failTitle, battleDetailsWin, battleDetailsFail, attackFail, attackWin, defenceFail, defenceWin;
        /// <summary>
        /// Templates for the detail grid: a row card, plus the left (attacker) and right (defender)
        /// cards parented inside each row.
        /// </summary>
        GameObject reportUnitBuildingCard, reportUnitAttackWin, reportUnitDefenseWin;
        UIScrollView scrollView;
        UIApexSlider slider;
        /// <summary>
        /// Report currently on screen; written by show(Report) and read by update() and by the
        /// reward handlers it wires.
        /// </summary>
        Report report;
        AssistantBigControl dialog;
        /// <summary>
        /// Templates for the reward section: a title, one award card, a panel that holds a row of
        /// cards, and the window with the take button.
        /// </summary>
        GameObject resourceCard, resourcesPanel, rewardTitle, takeWnd;

        /// <summary>
        /// Maximum number of award cards in one resources panel; the tenth card starts a new panel,
        /// so 20 awards give panels of 9, 9 and 2 cards.
        /// </summary>
        const int resInBlockCount = 9;

        /// <summary>
        /// All lookups happen once here, and update instantiates these templates without checking
        /// them, so each named child must exist in the scene.
        /// </summary>
        public ReportCampaignControl()
        {
            // Every child is found by name under the "CampaignReport" object, so renaming a child
            // in the scene breaks the matching line here.
            cntrl = ControlCollection.getInstance().getNamedGO("CampaignReport");
            reportHeaderFail = ControlCollection.getControlChildByName(cntrl, "ReportHeaderFail");
            reportHeaderWin = ControlCollection.getControlChildByName(cntrl, "ReportHeaderWin");
            dialog = (AssistantBigControl)ControlCollection.getInstance().getNamedControl("AssistantBigWindow");

            loseClose = ControlCollection.getControlChildByName(reportHeaderFail, "Close");
            loseDateTime = ControlCollection.getControlChildByName(reportHeaderFail, "DateTime").GetComponent<UILabel>();
            loseReportNum = ControlCollection.getControlChildByName(reportHeaderFail, "ReportNum").GetComponent<UILabel>();
            winClose = ControlCollection.getControlChildByName(reportHeaderWin, "Close");
            winDateTime = ControlCollection.getControlChildByName(reportHeaderWin, "DateTime").GetComponent<UILabel>();
            winReportNum = ControlCollection.getControlChildByName(reportHeaderWin, "ReportNum").GetComponent<UILabel>();
            winTitle = ControlCollection.getControlChildByName(cntrl, "WinTitle");
            failTitle = ControlCollection.getControlChildByName(cntrl, "FailTitle");
            battleDetailsWin = ControlCollection.getControlChildByName(cntrl, "BattleDetailsWin");
            battleDetailsFail = ControlCollection.getControlChildByName(cntrl, "BattleDetailsFail");
            attackFail = ControlCollection.getControlChildByName(cntrl, "AttackFail");
            attackWin = ControlCollection.getControlChildByName(cntrl, "AttackWin");
            defenceFail = ControlCollection.getControlChildByName(cntrl, "DefenceFail");
            defenceWin = ControlCollection.getControlChildByName(cntrl, "DefenceWin");
            reportUnitBuildingCard = ControlCollection.getControlChildByName(cntrl, "ReportUnitBuildingCard");
            reportUnitAttackWin = ControlCollection.getControlChildByName(cntrl, "ReportUnitAttackWin");
            reportUnitDefenseWin = ControlCollection.getControlChildByName(cntrl, "ReportUnitDefenseWin");
            resourceCard = getChildByName("ResourceCard");
            resourcesPanel = getChildByName("ResourcesPanel");
            rewardTitle = getChildByName("RewardTitle");
            takeWnd = getChildByName("TakeWnd");

            // The scroll view object carries both the UIScrollView that hide rewinds and the
            // UIApexSlider that update fills with blocks.
            GameObject scView = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scView.GetComponent<UIScrollView>();
            slider = scView.GetComponent<UIApexSlider>();
            
            CommonHelper.aspectRatioResizePanel(scView.GetComponent<UIPanel>(), 2);
        }

        /// <summary>
        /// Entry point for displaying a report: the report is stored first because update and the
        /// click handlers read this.report rather than a parameter.
        /// </summary>
        public void show(Report rep) {
            this.report = rep;

            // For an unread win, closing through either header button also claims the reward for
            // report.companyPoint, the same action as the take button built in update; in every
            // other case closing carries no reward claim.
            if (this.report.unread && report.winner)
            {
                ControlCollection.setOnClick(loseClose, new ICloseClick(this, new ITakeRewardForCampaignClick(report.companyPoint)));
                ControlCollection.setOnClick(winClose, new ICloseClick(this, new ITakeRewardForCampaignClick(report.companyPoint)));
            } else
            {
                ControlCollection.setOnClick(loseClose, new ICloseClick(this));
                ControlCollection.setOnClick(winClose, new ICloseClick(this));
            }

            // The window is made visible first, and then its content is rebuilt from the stored
            // report on each call.
            show();
            update();
        }

        public override void hide() {
            base.hide();
            // Rewinds the scroll view so the next report does not open at the previous report's
            // scroll offset.
            scrollView.ResetPosition();
        }

        /// <summary>
        /// Adds blocks in this order: a spacer, the reward section for an unread win, the outcome
        /// title, the per-side summary rows, a details block and the unit/building grid. Blocks
        /// appear in the order they are passed to slider.addBlock.
        /// </summary>
        public override void update() {
            // The slider is reset and its indent set before the first addBlock call; every block
            // below is placed after this reset.
            slider.clear();
            slider.init();
            slider.indent = 10;

            // A plain cast: a detail of another type throws here, while a null detail passes and
            // makes the method stop after the title block.
            var battleReport = (ReportBattle)report.detail;

            //Заголовок сообщения
            for (int i = 1; i < 2; i++)
            {
                // The loop runs once (i = 1), so one copy of the win title goes in as block
                // "spacer1" with its label hidden, leaving an empty title-height gap at the top.
                GameObject titleBlock = Instantiate(winTitle) as GameObject;
                GameObject titleGO = slider.addBlock(titleBlock, "spacer" + i);
                GameObject titleText = ControlCollection.getControlChildByName(titleGO, "Label");
                NGUITools.SetActive(titleText, false);
            }

            if (report.winner == true) // если выигрыш
            {
                // The reward section is built only for an unread win, which is the same condition
                // show uses to attach the reward claim to the close buttons.
                if (report.unread)
                {
                    // создать спрайт для описания награды
                    int globalResCount = 0;
                    // Reward title block first, then one or more panels of award cards, then the
                    // take button.
                    GameObject rewardWindow = Instantiate(rewardTitle) as GameObject;
                    slider.addBlock(rewardWindow, "RewardTitle");

                    // childPanel is created only inside the loop, so this section relies on the
                    // award list holding at least one entry.
                    GameObject childPanel = null;
                    // Two lookups: the campaign point's premium_award id selects a premium item,
                    // and that item's awards list is what gets shown.
                    List<PremiumItem.AwardItem> awards = GameState.dicPremiumItems[GameState.companyPoints[report.companyPoint].premium_award].awards;
                    int itemsCount = awards.Count;
                    // Overwritten on every card, so after the loop it holds the centering offset
                    // computed from the last card placed.
                    float panelConstPositionX = 0;
                    for (int i = 0; i < itemsCount; ++i)
                    {
                        GameObject resourceBlock = Instantiate(resourceCard) as GameObject;
                        GameObject ResourceImage = ControlCollection.getControlChildByName(resourceBlock, "Icon");
                        UILabel ResourceCount = ControlCollection.getControlChildByName(resourceBlock, "Name").GetComponent<UILabel>();
                        
                        PremiumItem.AwardItem award = awards[i];
                        string spriteName = string.Empty;
                        int count = 0;
                        // Each award type picks a sprite name and a count. For a type not listed
                        // here, spriteName stays empty and count stays 0, so the card shows "x0".
                        // Mercenaries take their count from GameState.mercenaries instead of
                        // award.count.
                        switch (award.awardItemType)
                        {
                            case "subscription":
                                // Subscriptions, premium items, teleports and renames take their
                                // picture from a lookup by award.id; the subscription one uses
                                // image, the others icon.
                                spriteName = GameState.dicSubscriptions[award.id].image;
                                count = award.count;
                                break;
                            case "premium_items":
                                spriteName = GameState.dicPremiumItems[award.id].icon;
                                count = award.count;
                                break;
                            case "teleport":
                                spriteName = GameState.dicPremiumItems[award.id].icon;
                                count = award.count;
                                break;
                            case "rename":
                                spriteName = GameState.dicPremiumItems[award.id].icon;
                                count = award.count;
                                break;
                            case "timer":
                                spriteName = GameState.timersList[award.id].image;
                                count = award.count;
                                break;
                            case "mercenaries":
                                spriteName = GameState.mercenaries[award.id].troopInfo.image;
                                count = GameState.mercenaries[award.id].count;
                                break;
                            // Plain resources use fixed sprite names and need no lookup.
                            case "food":
                                spriteName = "seed_160";
                                count = award.count;
                                break;
                            case "stone":
                                spriteName = "stone_160";
                                count = award.count;
                                break;
                            case "iron":
                                spriteName = "metal_160";
                                count = award.count;
                                break;
                            case "wood":
                                spriteName = "wood_160";
                                count = award.count;
                                break;
                            case "silver":
                                spriteName = "silver_160";
                                count = award.count;
                                break;
                            case "essence":
                                spriteName = "soul_160";
                                count = award.count;
                                break;
                        }
                        ControlCollection.setControlImage(ResourceImage, spriteName);
                        // The count is shown with a leading "x", e.g. a count of 5 gives "x5".
                        ResourceCount.text = "x" + count;

                        // A new panel starts every resInBlockCount cards, and before it does, the
                        // full previous panel is added to the slider. At globalResCount 9, cards
                        // 0–8 go in as one block and a fresh panel is made; at 0 there is no
                        // previous panel to add.
                        if (globalResCount % resInBlockCount == 0)
                        {
                            if (globalResCount != 0)
                                slider.addBlock(childPanel, "globalRes" + (globalResCount / resInBlockCount));

                            childPanel = Instantiate(resourcesPanel) as GameObject;
                        }

                        // Slot inside the current panel, from 0 to 8; overall card 11 lands in
                        // slot 2 of the second panel.
                        int localResCount = globalResCount % resInBlockCount;
                        int resourceWidth = resourceBlock.GetComponent<UISprite>().width;
                        int panelWidth = childPanel.GetComponent<UISprite>().width;
                        // The card is re-parented before its position is set, so the localPosition
                        // below is relative to the panel.
                        NGUITools.AddChildWithoutInstantiating(childPanel, resourceBlock);

                        //Выравнивание курсора по горизонтали
                        int localStartPosX; 
                        // Cards run left to right from the panel's left edge. With a panel 900
                        // wide and cards 100 wide, slot 0 sits at -450 + 50 = -400, slot 2 at -200
                        // and slot 8 at 400; every term uses integer division.
                        localStartPosX = - panelWidth / 2 + resourceWidth / 2 + resourceWidth * localResCount;
                        resourceBlock.transform.localPosition = new Vector3(localStartPosX, 0, 0);

                        NGUITools.SetActive(resourceBlock, true);

                        // Shift that centers the cards of a partly filled panel. With the same
                        // widths, three cards (last at -200) give 100 - 25 + 225 = 300, moving the
                        // cards from -400..-200 to -100..100. A full panel (last at 400) gives
                        // -200 - 25 + 225 = 0.
                        panelConstPositionX = -localStartPosX / 2 - resourceWidth / 4 + panelWidth / 4;
                        ++globalResCount;
                    }
                    // The last panel is never added inside the loop, so it is added here, and only
                    // this panel gets the centering shift.
                    slider.addBlock(childPanel, "globalRes" + (globalResCount / resInBlockCount));
                    // Only x is replaced; the panel keeps the y it has after being added.
                    childPanel.transform.localPosition = new Vector3(panelConstPositionX, childPanel.transform.localPosition.y);

                    //добавить кнопку "Забрать"
                    GameObject tofeWnd = Instantiate(takeWnd) as GameObject;
                    // The take button wraps the reward claim for the same campaign point in the
                    // same close handler type that the header buttons use.
                    GameObject takeButton = ControlCollection.getControlChildByName(tofeWnd, "Take");
                    ControlCollection.setOnClick(takeButton, new ICloseClick(this, new ITakeRewardForCampaignClick(report.companyPoint)));
                    slider.addBlock(tofeWnd, "takeButton");
                    // After the block is added, x is set to 0 and the current y is kept.
                    tofeWnd.transform.localPosition = new Vector3(0, tofeWnd.transform.localPosition.y);
                }

                UILabel reportHeader = ControlCollection.getControlChildByName(reportHeaderWin, "Label").GetComponent<UILabel>();

                // Only these three report types set the header text, and all three set the same
                // win text; for any other type the label keeps the text it had before.
                switch (report.type)
                {
                    case ReportType.PLUNDER_ATTACK:
                        reportHeader.text = TextConstants.WIN();
                        break;
                    case ReportType.ATTACK:
                        reportHeader.text = TextConstants.WIN();
                        break;
                    case ReportType.DEFENCE_WIN:
                        reportHeader.text = TextConstants.WIN();
                        break;
                }

                // Exactly one of the two headers is active, which decides which close button and
                // date labels are visible.
                NGUITools.SetActive(reportHeaderWin, true);
                NGUITools.SetActive(reportHeaderFail, false);

                // report.time is a Unix timestamp; the label shows the time on its first line and
                // the date on its second.
                DateTime time = CommonHelper.ConvertFromUnixTimestamp(report.time);
                winDateTime.text = CommonHelper.ConvertToTimeString(time) + "\n" + CommonHelper.ConvertToDateString(time);
                // The report id follows the localized "report" text and a "№" sign on a new line,
                // e.g. id 42 shows as that text then "№42".
                winReportNum.text = TextConstants.REPORT() + "\n№" + report.reportId;

                GameObject titleBlock = Instantiate(winTitle) as GameObject;
                UILabel titleLabel = ControlCollection.getControlChildByName(titleBlock, "Label").GetComponent<UILabel>();
                // The title is a format string filled with the attacker's name as {0} and the
                // defender's name as {1}.
                titleLabel.text = String.Format(TextConstants.REPORT_TYPE_ATTACK(), report.attackerName, report.deffencerName);
                slider.addBlock(titleBlock, "title");
            }
            else //Если поражение
            {
                UILabel reportHeader = ControlCollection.getControlChildByName(reportHeaderFail, "Label").GetComponent<UILabel>();

                // Picks the loss text by report type; any other type leaves the label with its
                // earlier text.
                switch (report.type)
                {
                    case ReportType.PLUNDER_ATTACK:
                        reportHeader.text = TextConstants.ATACK_LOSE();
                        break;
                    case ReportType.ATTACK:
                        reportHeader.text = TextConstants.PLUNDER_LOSE();
                        break;
                    case ReportType.DEFENCE_WIN:
                        reportHeader.text = TextConstants.DEFENCE_LOSE();
                        break;
                }

                NGUITools.SetActive(reportHeaderWin, false);
                NGUITools.SetActive(reportHeaderFail, true);

                DateTime time = CommonHelper.ConvertFromUnixTimestamp(report.time);
                loseDateTime.text = CommonHelper.ConvertToTimeString(time) + "\n" + CommonHelper.ConvertToDateString(time);
                loseReportNum.text = TextConstants.REPORT() + "\n№" + report.reportId;

                // The loss title uses the failTitle template but the same format string and names
                // as the win title.
                GameObject titleBlock = Instantiate(failTitle) as GameObject;
                UILabel titleLabel = ControlCollection.getControlChildByName(titleBlock, "Label").GetComponent<UILabel>();
                titleLabel.text = String.Format(TextConstants.REPORT_TYPE_ATTACK(), report.attackerName, report.deffencerName);
                slider.addBlock(titleBlock, "title");
            }

            // Without battle data the window shows only the header, the optional reward section
            // and the title, because everything below reads battleReport and report.battleDetails.
            if (battleReport == null || report.battleDetails == null)
                return;


            // The viewer counts as the attacker when the first battleDetails entry has their id.
            // An empty list takes the defender branches below. In the attacker branches the
            // attacker rows come before the defender row, and in the defender branches the
            // defender row comes first.
            if (report.battleDetails.Count > 0 && report.battleDetails.First().attackerId == GameState.currentUser.id)
            {
                // Attacker won: attacker rows use attackWin, the defender row uses defenceFail,
                // and the closing block is battleDetailsWin.
                if (report.winner == true)
                {
                    // One summary row per battleDetails entry, each built from that entry's
                    // attacker fields.
                    foreach (ReportBattle iReportBattle in report.battleDetails)
                    {
                        #region Атакующий(Обычный фон)
                        GameObject resourceBlock = Instantiate(attackWin) as GameObject;
                        GameObject backAttackGO = slider.addBlock(resourceBlock, "defenceWin");

                        ControlCollection.setControlImage(ControlCollection.getControlChildByName(backAttackGO, "Avatar"), iReportBattle.attackerUserAvatar);

                        ControlCollection.getControlChildByName(backAttackGO, "UserName").GetComponent<UILabel>().text = iReportBattle.attackerUserName;
                        // The packed coordinate splits as X = value / 10000 and Y = value % 10000,
                        // e.g. 1230045 gives 123 and 45; the int cast applies before the division.
                        int a_cityX = (int)iReportBattle.attackerCityCoords / 10000;
                        int a_cityY = (int)iReportBattle.attackerCityCoords % 10000;
                        ControlCollection.getControlChildByName(backAttackGO, "CityName").GetComponent<UILabel>().text = iReportBattle.attackerCityName;

                        // Forces, killed and wounded are totals over this attacker's troop list,
                        // summed field by field per troop.
                        int forcesCount = 0, killedCount = 0, woundedCount = 0, destroyedCount = 0;
                        foreach (ReportBattleTroop iReportBattleTroop in iReportBattle.attackerTroops)
                        {
                            forcesCount += iReportBattleTroop.troopCount;
                            killedCount += iReportBattleTroop.troopLost;
                            woundedCount += iReportBattleTroop.troopWounded;
                        }
                        // Destroyed counts building levels lost, not buildings: one building going
                        // from level 5 to 3 and another from 2 to 0 gives 2 + 2 = 4.
                        foreach(ReportBattleDestruction iReportBattleDestruction in iReportBattle.destructions)
                        {
                            destroyedCount += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                        }
                        ControlCollection.getControlChildByName(backAttackGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount.ToString();
                        ControlCollection.getControlChildByName(backAttackGO, "KilledCount").GetComponent<UILabel>().text = killedCount.ToString();
                        ControlCollection.getControlChildByName(backAttackGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount.ToString();
                        ControlCollection.getControlChildByName(backAttackGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount.ToString();
                        #endregion
                    }


                    #region Защищающийся(Предыдущий вид)
                    // The defender row is built once, from battleReport, not from the
                    // battleDetails list.
                    GameObject resourceBlock_Def = Instantiate(defenceFail) as GameObject;
                    GameObject backDefenseGO = slider.addBlock(resourceBlock_Def, "defenceFail");

                    ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), battleReport.defencerUserAvatar);


                    ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = battleReport.defencerUserName;
                    int d_cityX = (int)battleReport.defencerCityCoords / 10000;
                    int d_cityY = (int)battleReport.defencerCityCoords % 10000;
                    ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = battleReport.defencerCityName;

                    int forcesCount_def = 0, killedCount_def = 0, woundedCount_def = 0, destroyedCount_def = 0;
                    // Defender totals use battleReport's troop and destruction lists, with the
                    // same sums as the attacker rows.
                    foreach (ReportBattleTroop iReportBattleTroop in battleReport.defencerTroops)
                    {
                        forcesCount_def += iReportBattleTroop.troopCount;
                        killedCount_def += iReportBattleTroop.troopLost;
                        woundedCount_def += iReportBattleTroop.troopWounded;
                    }
                    foreach (ReportBattleDestruction iReportBattleDestruction in battleReport.destructions)
                    {
                        destroyedCount_def += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                    }
                    ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount_def.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount_def.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount_def.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount_def.ToString();
                    #endregion

                    #region
                    // The closing details block goes after both sides' rows and before the grid.
                    GameObject detailsBlock1 = Instantiate(battleDetailsWin) as GameObject;
                    slider.addBlock(detailsBlock1, "titleBlock");
                    #endregion
                }
                else
                {
                    //Нападающий
                    GameObject backDefenseGO;
                    // Attacker lost: attacker rows use attackFail, the defender row uses
                    // defenceWin, and the closing block is battleDetailsFail.
                    foreach (ReportBattle iReportBattle in report.battleDetails)
                    {
                        GameObject resourceBlock_Battle = Instantiate(attackFail) as GameObject;
                        backDefenseGO = slider.addBlock(resourceBlock_Battle, "defenceWin");

                        ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), iReportBattle.attackerUserAvatar);

                        ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = iReportBattle.attackerUserName;
                        int a_cityX = (int)iReportBattle.attackerCityCoords / 10000;
                        int a_cityY = (int)iReportBattle.attackerCityCoords % 10000;
                        ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = iReportBattle.attackerCityName;

                        int forcesCount = 0, killedCount = 0, woundedCount = 0, destroyedCount = 0;
                        foreach (ReportBattleTroop iReportBattleTroop in iReportBattle.attackerTroops)
                        {
                            forcesCount += iReportBattleTroop.troopCount;
                            killedCount += iReportBattleTroop.troopLost;
                            woundedCount += iReportBattleTroop.troopWounded;
                        }
                        foreach (ReportBattleDestruction iReportBattleDestruction in iReportBattle.destructions)
                        {
                            destroyedCount += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                        }
                        ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount.ToString();
                        ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount.ToString();
                        ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount.ToString();
                        ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount.ToString();
                    }

                    
                    //Защищающийся
                    GameObject resourceBlock_Def = Instantiate(defenceWin) as GameObject;
                    // The same variable is reused for the defender row once the attacker loop is
                    // done.
                    backDefenseGO = slider.addBlock(resourceBlock_Def, "defenceWin");

                    ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), battleReport.defencerUserAvatar);


                    ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = battleReport.defencerUserName;
                    int d_cityX = (int)battleReport.defencerCityCoords / 10000;
                    int d_cityY = (int)battleReport.defencerCityCoords % 10000;
                    ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = battleReport.defencerCityName;

                    int forcesCount_def = 0, killedCount_def = 0, woundedCount_def = 0, destroyedCount_def = 0;
                    foreach (ReportBattleTroop iReportBattleTroop in battleReport.defencerTroops)
                    {
                        forcesCount_def += iReportBattleTroop.troopCount;
                        killedCount_def += iReportBattleTroop.troopLost;
                        woundedCount_def += iReportBattleTroop.troopWounded;
                    }
                    foreach (ReportBattleDestruction iReportBattleDestruction in battleReport.destructions)
                    {
                        destroyedCount_def += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                    }
                    ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount_def.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount_def.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount_def.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount_def.ToString();

                    #region
                    GameObject detailsBlock1 = Instantiate(battleDetailsFail) as GameObject;
                    slider.addBlock(detailsBlock1, "titleBlock");
                    #endregion
                }
            }
            else if (report.winner == true)
            {
                // The viewer was not the first attacker and the report is a win. The defenceWin
                // row comes first, then one attackFail row per battle entry, then
                // battleDetailsFail.
                GameObject resourceBlock_Def = Instantiate(defenceWin) as GameObject;
                GameObject backDefenseGO = slider.addBlock(resourceBlock_Def, "defenceWin");

                ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), battleReport.defencerUserAvatar);


                ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = battleReport.defencerUserName;
                int a_cityX = (int)battleReport.defencerCityCoords / 10000;
                int a_cityY = (int)battleReport.defencerCityCoords % 10000;
                ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = battleReport.defencerCityName;

                int forcesCount_def = 0, killedCount_def = 0, woundedCount_def = 0, destroyedCount_def = 0;
                foreach (ReportBattleTroop iReportBattleTroop in battleReport.defencerTroops)
                {
                    forcesCount_def += iReportBattleTroop.troopCount;
                    killedCount_def += iReportBattleTroop.troopLost;
                    woundedCount_def += iReportBattleTroop.troopWounded;
                }
                foreach (ReportBattleDestruction iReportBattleDestruction in battleReport.destructions)
                {
                    destroyedCount_def += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                }
                ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount_def.ToString();
                ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount_def.ToString();
                ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount_def.ToString();
                ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount_def.ToString();

                // Attacker rows follow the defender row here and use the same per-entry totals as
                // in the attacker branches.
                foreach (ReportBattle iReportBattle in report.battleDetails)
                {
                    GameObject resourceBlockDef = Instantiate(attackFail) as GameObject;
                    backDefenseGO = slider.addBlock(resourceBlockDef, "defenceWin");

                    ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), iReportBattle.attackerUserAvatar);


                    ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = iReportBattle.attackerUserName;
                    int a_cityX1 = (int)iReportBattle.attackerCityCoords / 10000;
                    int a_cityY1 = (int)iReportBattle.attackerCityCoords % 10000;
                    ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = iReportBattle.attackerCityName;

                    int forcesCount = 0, killedCount = 0, woundedCount = 0, destroyedCount = 0;
                    foreach (ReportBattleTroop iReportBattleTroop in iReportBattle.attackerTroops)
                    {
                        forcesCount += iReportBattleTroop.troopCount;
                        killedCount += iReportBattleTroop.troopLost;
                        woundedCount += iReportBattleTroop.troopWounded;
                    }
                    foreach (ReportBattleDestruction iReportBattleDestruction in iReportBattle.destructions)
                    {
                        destroyedCount += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                    }
                    ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount.ToString();
                }

                GameObject detailsBlock1 = Instantiate(battleDetailsFail) as GameObject;
                slider.addBlock(detailsBlock1, "titleBlock");
            }
            else
            {
                // The viewer was not the first attacker and the report is a loss. The defenceFail
                // row comes first, then attackWin rows, then battleDetailsWin.
                GameObject resourceBlock_Def = Instantiate(defenceFail) as GameObject;
                GameObject backDefenseGO = slider.addBlock(resourceBlock_Def, "defenceFail");

                ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), battleReport.defencerUserAvatar);


                ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = battleReport.defencerUserName;
                int a_cityX = (int)battleReport.defencerCityCoords / 10000;
                int a_cityY = (int)battleReport.defencerCityCoords % 10000;
                ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = battleReport.defencerCityName;

                int forcesCount_def = 0, killedCount_def = 0, woundedCount_def = 0, destroyedCount_def = 0;
                foreach (ReportBattleTroop iReportBattleTroop in battleReport.defencerTroops)
                {
                    forcesCount_def += iReportBattleTroop.troopCount;
                    killedCount_def += iReportBattleTroop.troopLost;
                    woundedCount_def += iReportBattleTroop.troopWounded;
                }
                foreach (ReportBattleDestruction iReportBattleDestruction in battleReport.destructions)
                {
                    destroyedCount_def += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                }
                ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount_def.ToString();
                ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount_def.ToString();
                ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount_def.ToString();
                ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount_def.ToString();

                foreach (ReportBattle iReportBattle in report.battleDetails)
                {
                    GameObject resourceBlockDef = Instantiate(attackWin) as GameObject;
                    backDefenseGO = slider.addBlock(resourceBlockDef, "defenceWin");

                    ControlCollection.setControlImage(ControlCollection.getControlChildByName(backDefenseGO, "Avatar"), iReportBattle.attackerUserAvatar);


                    ControlCollection.getControlChildByName(backDefenseGO, "UserName").GetComponent<UILabel>().text = iReportBattle.attackerUserName;
                    int a_cityX1 = (int)iReportBattle.attackerCityCoords / 10000;
                    int a_cityY1 = (int)iReportBattle.attackerCityCoords % 10000;
                    ControlCollection.getControlChildByName(backDefenseGO, "CityName").GetComponent<UILabel>().text = iReportBattle.attackerCityName;

                    int forcesCount = 0, killedCount = 0, woundedCount = 0, destroyedCount = 0;
                    foreach (ReportBattleTroop iReportBattleTroop in iReportBattle.attackerTroops)
                    {
                        forcesCount += iReportBattleTroop.troopCount;
                        killedCount += iReportBattleTroop.troopLost;
                        woundedCount += iReportBattleTroop.troopWounded;
                    }
                    foreach (ReportBattleDestruction iReportBattleDestruction in iReportBattle.destructions)
                    {
                        destroyedCount += iReportBattleDestruction.previousLevel - iReportBattleDestruction.newLevel;
                    }
                    ControlCollection.getControlChildByName(backDefenseGO, "ForcesCount").GetComponent<UILabel>().text = forcesCount.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "KilledCount").GetComponent<UILabel>().text = killedCount.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "WoundedCount").GetComponent<UILabel>().text = woundedCount.ToString();
                    ControlCollection.getControlChildByName(backDefenseGO, "DestroyedCount").GetComponent<UILabel>().text = destroyedCount.ToString();
                }

                GameObject detailsBlock1 = Instantiate(battleDetailsWin) as GameObject;
                slider.addBlock(detailsBlock1, "titleBlock");
            }

            // One grid row per index up to the longer column. The left column lists battleReport's
            // attacker troops, and the right lists defender troops followed by destructions.
            // Example: 3 attacker troops, 2 defender troops and 2 destructions give 4 rows; rows
            // 0–1 show defender troops, rows 2–3 show destructions 0 and 1, and row 3 has no left
            // card.
            int attackers = battleReport.attackerTroops.Count;
            int defenders = battleReport.defencerTroops.Count + battleReport.destructions.Count;
            for (int i = 0; i < Math.Max(attackers, defenders); i++)
            {
                GameObject blockDetailsBuildingCard = Instantiate(reportUnitBuildingCard) as GameObject;
                // The row card is added to the slider first, and the unit cards are then parented
                // to the block the slider returns.
                GameObject bdcGO = slider.addBlock(blockDetailsBuildingCard, "reportCard" + i);

                // The left card exists only while i is inside the attacker list; its name and
                // image come from GameState.troopShop by troopId.
                if (battleReport.attackerTroops.Count >= i + 1)
                {
                    ReportBattleTroop attackTroop = battleReport.attackerTroops[i];
                    TroopInfo attackTroopInfo = GameState.troopShop[attackTroop.troopId];

                    GameObject blockDetailsUnitAttackWin = Instantiate(reportUnitAttackWin) as GameObject;
                    ControlCollection.setControlImage(blockDetailsUnitAttackWin, attackTroopInfo.image);

                    ControlCollection.getControlChildByName(blockDetailsUnitAttackWin, "UnitName").GetComponent<UILabel>().text = attackTroopInfo.name;
                    // The attacker card shows total, wounded and lost counts taken straight from
                    // this troop entry.
                    ControlCollection.getControlChildByName(blockDetailsUnitAttackWin, "AllCount").GetComponent<UILabel>().text = attackTroop.troopCount.ToString();
                    ControlCollection.getControlChildByName(blockDetailsUnitAttackWin, "WoundedCount").GetComponent<UILabel>().text = attackTroop.troopWounded.ToString();
                    ControlCollection.getControlChildByName(blockDetailsUnitAttackWin, "KilledCount").GetComponent<UILabel>().text = attackTroop.troopLost.ToString();

                    NGUITools.AddChildWithoutInstantiating(bdcGO, blockDetailsUnitAttackWin);
                    // Attacker cards sit at x = -535 inside the row and defender cards at +535, so
                    // the two columns mirror each other.
                    blockDetailsUnitAttackWin.transform.localPosition = new Vector3(-535, 0);
                    NGUITools.SetActive(blockDetailsUnitAttackWin, true);
                }

                // The right column shows defender troops first; destructions only fill rows past
                // the last defender troop.
                if (battleReport.defencerTroops.Count >= i + 1)
                {
                    ReportBattleTroop attackTroop = battleReport.defencerTroops[i];
                    TroopInfo attackTroopInfo = GameState.troopShop[attackTroop.troopId];

                    GameObject blockDetailsUnitDefenceWin = Instantiate(reportUnitDefenseWin) as GameObject;
                    ControlCollection.setControlImage(blockDetailsUnitDefenceWin, attackTroopInfo.image);

                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "UnitName").GetComponent<UILabel>().text = attackTroopInfo.name;
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "AllCount").GetComponent<UILabel>().text = attackTroop.troopCount.ToString();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "WoundedCount").GetComponent<UILabel>().text = attackTroop.troopWounded.ToString();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "KilledCount").GetComponent<UILabel>().text = attackTroop.troopLost.ToString();

                    NGUITools.AddChildWithoutInstantiating(bdcGO, blockDetailsUnitDefenceWin);
                    blockDetailsUnitDefenceWin.transform.localPosition = new Vector3(535, 0);
                    NGUITools.SetActive(blockDetailsUnitDefenceWin, true);
                }
                else if (battleReport.destructions.Count >= i + 1 - battleReport.defencerTroops.Count)
                {
                    // Reached only when i is at or past the defender troop count, so i -
                    // defencerTroops.Count is at least 0, and the condition above keeps it below
                    // destructions.Count; with 2 defender troops, row 3 shows destruction 1.
                    ReportBattleDestruction attackTroop = battleReport.destructions[i - battleReport.defencerTroops.Count];
                    // The building's name and image are looked up for its level before the
                    // destruction.
                    BuildingInfo attackTroopInfo = CommonHelper.getBuildingInfoByLevelAndType(attackTroop.previousLevel, attackTroop.buildingType);

                    GameObject blockDetailsUnitDefenceWin = Instantiate(reportUnitDefenseWin) as GameObject;
                    ControlCollection.setControlImage(blockDetailsUnitDefenceWin, attackTroopInfo.buildingImageName);

                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "UnitName").GetComponent<UILabel>().text = attackTroopInfo.buildingName;
                    // The defender card template is reused for buildings by relabelling its three
                    // fields as before, after and destroyed: going from level 5 to 3 shows 5, 3
                    // and 2.
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "AllLabel").GetComponent<UILabel>().text = TextConstants.BEFORE();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "AllCount").GetComponent<UILabel>().text = attackTroop.previousLevel.ToString();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "WoundedLabel").GetComponent<UILabel>().text = TextConstants.AFTER();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "WoundedCount").GetComponent<UILabel>().text = attackTroop.newLevel.ToString();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "KilledLabel").GetComponent<UILabel>().text = TextConstants.DESTROYED1();
                    ControlCollection.getControlChildByName(blockDetailsUnitDefenceWin, "KilledCount").GetComponent<UILabel>().text = (attackTroop.previousLevel - attackTroop.newLevel).ToString();

                    NGUITools.AddChildWithoutInstantiating(bdcGO, blockDetailsUnitDefenceWin);
                    blockDetailsUnitDefenceWin.transform.localPosition = new Vector3(535, 0);
                    NGUITools.SetActive(blockDetailsUnitDefenceWin, true);
                }
            }
        }
    }
}
