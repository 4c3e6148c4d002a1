/*
 * Shows one battle report in the window named "Report". The constructor finds that window's
 * headers, labels and template objects once. show stores the report, and update rebuilds the
 * UIApexSlider from it. Each rebuild adds a spacer and a win or fail title. When battle data
 * exists, it then adds one summary block per battle entry plus one defender block, then a details
 * caption, then rows of unit and building cards. The report's winner flag, and whether the first
 * battle entry's attacker is the current user, decide which templates are cloned and whether
 * attacker or defender blocks come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.synelix.feodals2.UI.clicks;

namespace feudals2 {
	/// <summary>
	/// Control for the report window. It takes its base show and hide from AnimatedControl, and it
	/// keeps the window's objects in fields that only the constructor fills.
	/// </summary>
	internal class ReportControl : AnimatedControl
    {
        /// <summary>
        /// Report being displayed. show sets it and update reads it on every rebuild.
        /// </summary>
        private Report report;
        /// <summary>
        /// Small assistant window found by name. The cancel action of every city-name dialog closes
        /// it.
        /// </summary>
        private AssistantSmallControl dialog;
        /// <summary>
        /// Two header variants. update activates one and deactivates the other according to
        /// report.winner.
        /// </summary>
        private GameObject reportHeaderFail;
        private GameObject reportHeaderWin;
        /// <summary>
        /// Close buttons, one in each header. show binds both on every call.
        /// </summary>
        private GameObject loseClose;
        private GameObject winClose;
        /// <summary>
        /// Date/time and report-number labels, one set in each header. update writes only the set
        /// in the header it activates.
        /// </summary>
        private UILabel loseDateTime;
        private UILabel loseReportNum;
        private UILabel winDateTime;
        private UILabel winReportNum;
        /// <summary>
        /// Title templates. winTitle is also cloned, with its Label hidden, for the top spacer.
        /// </summary>
        private GameObject winTitle;
        private GameObject failTitle;
        /// <summary>
        /// Caption templates added after the summary blocks. Which one is used depends on the
        /// outcome and the perspective.
        /// </summary>
        private GameObject battleDetailsWin;
        private GameObject battleDetailsFail;
        /// <summary>
        /// Summary block templates. Each is cloned with Instantiate and filled with a user, a city,
        /// gains and totals.
        /// </summary>
        private GameObject attackFail;
        private GameObject attackWin;
        private GameObject defenceFail;
        private GameObject defenceWin;
        private GameObject revengeWin;
        /// <summary>
        /// Container template for one row of the card section. Each row holds at most one left card
        /// and one right card.
        /// </summary>
        private GameObject reportUnitBuildingCard;
        /// <summary>
        /// Card templates: reportUnitAttackWin is used for the left column and reportUnitDefenseWin
        /// for the right column, including building cards.
        /// </summary>
        private GameObject reportUnitAttackWin;
        private GameObject reportUnitDefenseWin;
        /// <summary>
        /// The scroll view and the slider are components on the same "Scroll View" object.
        /// </summary>
        private UIScrollView scrollView;
        private UIApexSlider slider;
        /// <summary>
        /// Reassigned to each block's Avatar child while that block is filled. After update it
        /// points at the last block filled.
        /// </summary>
        private GameObject avatar;

        /// <summary>
        /// Resolves every object by name once, so update only has to clone and fill. All child
        /// lookups start from the window root or from one of its two headers.
        /// </summary>
        public ReportControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("Report");
            this.reportHeaderFail = ControlCollection.getControlChildByName(this.cntrl, "ReportHeaderFail");
            this.reportHeaderWin = ControlCollection.getControlChildByName(this.cntrl, "ReportHeaderWin");
            // The dialog is looked up by control name, not under this window's root.
            this.dialog = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
            // Both headers have children named Close, DateTime and ReportNum. The header object
            // passed in decides which copy each field gets.
            this.loseClose = ControlCollection.getControlChildByName(this.reportHeaderFail, "Close");
            this.loseDateTime = ControlCollection.getControlChildByName(this.reportHeaderFail, "DateTime").GetComponent<UILabel>();
            this.loseReportNum = ControlCollection.getControlChildByName(this.reportHeaderFail, "ReportNum").GetComponent<UILabel>();
            this.winClose = ControlCollection.getControlChildByName(this.reportHeaderWin, "Close");
            this.winDateTime = ControlCollection.getControlChildByName(this.reportHeaderWin, "DateTime").GetComponent<UILabel>();
            this.winReportNum = ControlCollection.getControlChildByName(this.reportHeaderWin, "ReportNum").GetComponent<UILabel>();
            this.winTitle = ControlCollection.getControlChildByName(this.cntrl, "WinTitle");
            this.failTitle = ControlCollection.getControlChildByName(this.cntrl, "FailTitle");
            this.battleDetailsWin = ControlCollection.getControlChildByName(this.cntrl, "BattleDetailsWin");
            this.battleDetailsFail = ControlCollection.getControlChildByName(this.cntrl, "BattleDetailsFail");
            this.attackFail = ControlCollection.getControlChildByName(this.cntrl, "AttackFail");
            this.attackWin = ControlCollection.getControlChildByName(this.cntrl, "AttackWin");
            this.defenceFail = ControlCollection.getControlChildByName(this.cntrl, "DefenceFail");
            this.defenceWin = ControlCollection.getControlChildByName(this.cntrl, "DefenceWin");
            this.revengeWin = ControlCollection.getControlChildByName(this.cntrl, "RevengeWin");
            this.reportUnitBuildingCard = ControlCollection.getControlChildByName(this.cntrl, "ReportUnitBuildingCard");
            this.reportUnitAttackWin = ControlCollection.getControlChildByName(this.cntrl, "ReportUnitAttackWin");
            this.reportUnitDefenseWin = ControlCollection.getControlChildByName(this.cntrl, "ReportUnitDefenseWin");
            // The slider, the scroll view and the panel all sit on this one object. The panel is
            // resized here once, not on each show.
            GameObject controlChildByName = ControlCollection.getControlChildByName(this.cntrl, "Scroll View");
            this.scrollView = controlChildByName.GetComponent<UIScrollView>();
            this.slider = controlChildByName.GetComponent<UIApexSlider>();
            CommonHelper.aspectRatioResizePanel(controlChildByName.GetComponent<UIPanel>(), 2);
        }

        /// <summary>
        /// Binds the close handlers and stores the report before base.show and update run. update
        /// reads this.report, so setting it later would rebuild from the previous report, or from
        /// null on the first call.
        /// </summary>
        public void show(Report rep)
        {
            // Both close buttons are bound, because the header that becomes visible is only chosen
            // later in update. Each gets an ICloseClick for this control.
            ControlCollection.setOnClick(this.loseClose, new ICloseClick(this, false));
            ControlCollection.setOnClick(this.winClose, new ICloseClick(this, false));
            this.report = rep;
            base.show();
            this.update();
        }

        /// <summary>
        /// After base.hide, the scroll view is reset to its starting position, so the next report
        /// does not open at the offset where this one was left.
        /// </summary>
        public override void hide()
        {
            base.hide();
            this.scrollView.ResetPosition();
        }

        /// <summary>
        /// Called by show after the report is set. It needs this.report to be non-null.
        /// report.detail must be a ReportBattle or null, because the cast below throws
        /// InvalidCastException for any other type.
        /// </summary>
        public override void update()
        {
            // clear and init run before any addBlock call in this method, and the indent is set
            // after init.
            this.slider.clear();
            this.slider.init();
            this.slider.indent = 10f;
            // The aggregate battle record. Its defender fields, troop lists and destructions feed
            // the defender block and the card rows, while attacker blocks come from each entry of
            // report.battleDetails. A null value is carried until the check below the title.
            ReportBattle reportBattle = (ReportBattle)this.report.detail;
            // The loop runs exactly once, with i = 1. It adds one winTitle copy, named spacer1,
            // whose Label is deactivated so it serves as a spacer.
            for (int i = 1; i < 2; i++)
            {
                GameObject root2 = UnityEngine.Object.Instantiate(this.winTitle) as GameObject;
                GameObject go = this.slider.addBlock(root2, "spacer" + i);
                GameObject controlChildByName = ControlCollection.getControlChildByName(go, "Label");
                NGUITools.SetActive(controlChildByName, false);
            }
            UILabel component;
            // The winner flag chooses the header, its texts and the title template. The two
            // branches differ only in these objects and strings.
            if (this.report.winner)
            {
                component = ControlCollection.getControlChildByName(this.reportHeaderWin, "Label").GetComponent<UILabel>();
                // Types 2, 9 and 10 each map to their own header text. Any other type leaves the
                // header label with the text it already had.
                switch (this.report.type)
                {
                    case 2:
                        component.text = TextConstants.ATACK_WIN();
                        break;
                    case 9:
                        component.text = TextConstants.PLUNDER_WIN();
                        break;
                    case 10:
                        component.text = TextConstants.DEFENCE_WIN();
                        break;
                }

                // One header is activated and the other deactivated, so only one shows even after
                // a report with the opposite outcome.
                NGUITools.SetActive(this.reportHeaderWin, true);
                NGUITools.SetActive(this.reportHeaderFail, false);
                // report.time is treated as a Unix timestamp. The label shows the time on its
                // first line and the date on its second.
                DateTime dateTime = CommonHelper.ConvertFromUnixTimestamp(this.report.time);
                this.winDateTime.text = CommonHelper.ConvertToTimeString(dateTime) + "\n" + CommonHelper.ConvertToDateString(dateTime);
                // Builds the localized report word, a line break, then № and the id; for example,
                // id 57 puts №57 on the second line.
                this.winReportNum.text = TextConstants.REPORT() + "\n№" + this.report.reportId;
                GameObject gameObject = UnityEngine.Object.Instantiate(this.winTitle) as GameObject;
                UILabel component2 = ControlCollection.getControlChildByName(gameObject, "Label").GetComponent<UILabel>();
                // REPORT_TYPE_ATTACK is used as a format string, with attackerName as argument 0
                // and deffencerName as argument 1. The same format serves every report type.
                component2.text = string.Format(TextConstants.REPORT_TYPE_ATTACK(), this.report.attackerName, this.report.deffencerName);
                this.slider.addBlock(gameObject, "title");
            }
            else
            {
                // The lose branch reads the Label inside the fail header and uses the lose texts
                // for the same three types.
                component = ControlCollection.getControlChildByName(this.reportHeaderFail, "Label").GetComponent<UILabel>();
                switch (this.report.type)
                {
                    case 2:
                        component.text = TextConstants.ATACK_LOSE();
                        break;
                    case 9:
                        component.text = TextConstants.PLUNDER_LOSE();
                        break;
                    case 10:
                        component.text = TextConstants.DEFENCE_LOSE();
                        break;
                }

                NGUITools.SetActive(this.reportHeaderWin, false);
                NGUITools.SetActive(this.reportHeaderFail, true);
                DateTime dateTime2 = CommonHelper.ConvertFromUnixTimestamp(this.report.time);
                this.loseDateTime.text = CommonHelper.ConvertToTimeString(dateTime2) + "\n" + CommonHelper.ConvertToDateString(dateTime2);
                this.loseReportNum.text = TextConstants.REPORT() + "\n№" + this.report.reportId;
                // The lose side clones failTitle instead of winTitle but fills it with the same
                // format and names.
                GameObject gameObject2 = UnityEngine.Object.Instantiate(this.failTitle) as UnityEngine.GameObject;
                UILabel component3 = ControlCollection.getControlChildByName(gameObject2, "Label").GetComponent<UILabel>();
                component3.text = string.Format(TextConstants.REPORT_TYPE_ATTACK(), this.report.attackerName, this.report.deffencerName);
                this.slider.addBlock(gameObject2, "title");
            }
            // The headers and title are already in place here, so a report without battle data
            // still shows them, just with no blocks or cards below.
            if (reportBattle == null || this.report.battleDetails == null)
            {
                return;
            }
            // The attacker view runs only when battleDetails is non-empty and its first entry's
            // attackerId equals the current user's id. An empty list always goes to the defender
            // view below, where winner still picks the templates.
            if (this.report.battleDetails.Count > 0 && Enumerable.First(this.report.battleDetails).attackerId == GameState.currentUser.id)
            {
                // Attacker view. The blocks are one attacker block per battle entry, then one
                // defender block from the aggregate record, then the caption. A win uses
                // attackWin, defenceFail and battleDetailsWin; a loss uses attackFail, defenceWin
                // and battleDetailsFail.
                if (this.report.winner)
                {
                    using (List<ReportBattle>.Enumerator enumerator = this.report.battleDetails.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ReportBattle reportBattle2 = enumerator.Current;
                            // Each entry gets its own attackWin copy. Every value in the block
                            // comes from this entry, not from the aggregate reportBattle.
                            GameObject root3 = UnityEngine.Object.Instantiate(this.attackWin) as UnityEngine.GameObject;
                            GameObject go2 = this.slider.addBlock(root3, "defenceWin");
                            // Clicking the avatar opens that attacker's profile. The click and the
                            // image below are both set on the same Avatar child.
                            ControlCollection.setOnClick(ControlCollection.getControlChildByName(go2, "Avatar"), new IOpenUserProfileClick(null, reportBattle2.attackerId, 10));
                            ControlCollection.getControlChildByName(go2, "UserName").GetComponent<UILabel>().text = reportBattle2.attackerUserName;
                            // City coordinates arrive packed in one int. The quotient and the
                            // remainder by 10000 are split out and shown remainder first; for
                            // example, 1230456 gives num 123 and num2 456, displayed as (456:123).
                            int num = reportBattle2.attackerCityCoords / 10000;
                            int num2 = reportBattle2.attackerCityCoords % 10000;
                            // Clicking the city name opens the small assistant dialog, titled with
                            // the name and coordinates and paired with the MOVE_TO and CANCEL
                            // texts. The loupe action receives the remainder, the quotient and the
                            // city id in that order, and the other action closes this.dialog.
                            ControlCollection.setOnClick(ControlCollection.getControlChildByName(go2, "CityName"), new IOpenAssistantSmallClick(reportBattle2.attackerCityName + " (" + num2 + ":" + num + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num2, num, reportBattle2.attackerCityId), new ICloseClick(this.dialog, false)));
                            avatar = ControlCollection.getControlChildByName(go2, "Avatar");
                            ControlCollection.setControlImage(avatar, reportBattle2.attackerUserAvatar);
                            // The visible city label repeats the dialog title built above.
                            // Concatenating the boxed ints gives the same characters.
                            ControlCollection.getControlChildByName(go2, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                            {
                                reportBattle2.attackerCityName,
                                " (",
                                num2,
                                ":",
                                num,
                                ")"
                            });
                            // Resource labels show this entry's gains as plain integers. The Blood
                            // label takes gainEssence.
                            ControlCollection.getControlChildByName(go2, "Wood").GetComponent<UILabel>().text = reportBattle2.gainWood.ToString();
                            ControlCollection.getControlChildByName(go2, "Iron").GetComponent<UILabel>().text = reportBattle2.gainIron.ToString();
                            ControlCollection.getControlChildByName(go2, "Food").GetComponent<UILabel>().text = reportBattle2.gainFood.ToString();
                            ControlCollection.getControlChildByName(go2, "Stone").GetComponent<UILabel>().text = reportBattle2.gainStone.ToString();
                            ControlCollection.getControlChildByName(go2, "Silver").GetComponent<UILabel>().text = reportBattle2.gainSilver.ToString();
                            ControlCollection.getControlChildByName(go2, "Blood").GetComponent<UILabel>().text = reportBattle2.gainEssence.ToString();
                            // Running totals for forces, killed, wounded and destroyed, restarted
                            // at zero for every entry.
                            int num3 = 0;
                            int num4 = 0;
                            int num5 = 0;
                            int num6 = 0;
                            // Sums each troop row; for example, rows of 100 and 50 troops with 10
                            // and 5 lost and 3 and 2 wounded show 150, 15 and 5.
                            foreach (ReportBattleTroop reportBattleTroop in reportBattle2.attackerTroops)
                            {
                                num3 += reportBattleTroop.troopCount;
                                num4 += reportBattleTroop.troopLost;
                                num5 += reportBattleTroop.troopWounded;
                            }
                            // Destroyed counts the building levels removed, not the buildings; for
                            // example, destructions from 5 to 3 and from 2 to 2 add 2 + 0 = 2.
                            foreach (ReportBattleDestruction reportBattleDestruction in reportBattle2.destructions)
                            {
                                num6 += reportBattleDestruction.previousLevel - reportBattleDestruction.newLevel;
                            }
                            ControlCollection.getControlChildByName(go2, "ForcesCount").GetComponent<UILabel>().text = num3.ToString();
                            ControlCollection.getControlChildByName(go2, "KilledCount").GetComponent<UILabel>().text = num4.ToString();
                            ControlCollection.getControlChildByName(go2, "WoundedCount").GetComponent<UILabel>().text = num5.ToString();
                            ControlCollection.getControlChildByName(go2, "DestroyedCount").GetComponent<UILabel>().text = num6.ToString();
                        }
                    }
                    // After all attacker blocks, one defender block is built from the aggregate
                    // reportBattle. It uses the defencer fields, defencerTroops and destructions,
                    // plus the aggregate record's gain values.
                    GameObject root4 = UnityEngine.Object.Instantiate(this.defenceFail) as UnityEngine.GameObject;
                    GameObject go3 = this.slider.addBlock(root4, "defenceFail");
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(go3, "Avatar"), new IOpenUserProfileClick(null, reportBattle.defencerId, 10));
                    ControlCollection.getControlChildByName(go3, "UserName").GetComponent<UILabel>().text = reportBattle.defencerUserName;
                    // Same packing as for attackers: defencerCityCoords 1230456 is shown as
                    // (456:123).
                    int num7 = reportBattle.defencerCityCoords / 10000;
                    int num8 = reportBattle.defencerCityCoords % 10000;
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(go3, "CityName"), new IOpenAssistantSmallClick(reportBattle.defencerCityName + " (" + num8 + ":" + num7 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num8, num7, reportBattle.defencerCityId), new ICloseClick(this.dialog, false)));
                    avatar = ControlCollection.getControlChildByName(go3, "Avatar");
                    ControlCollection.setControlImage(avatar, reportBattle.defencerUserAvatar);
                    ControlCollection.getControlChildByName(go3, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                    {
                        reportBattle.defencerCityName,
                        " (",
                        num8,
                        ":",
                        num7,
                        ")"
                    });
                    ControlCollection.getControlChildByName(go3, "Wood").GetComponent<UILabel>().text = reportBattle.gainWood.ToString();
                    ControlCollection.getControlChildByName(go3, "Iron").GetComponent<UILabel>().text = reportBattle.gainIron.ToString();
                    ControlCollection.getControlChildByName(go3, "Food").GetComponent<UILabel>().text = reportBattle.gainFood.ToString();
                    ControlCollection.getControlChildByName(go3, "Stone").GetComponent<UILabel>().text = reportBattle.gainStone.ToString();
                    ControlCollection.getControlChildByName(go3, "Silver").GetComponent<UILabel>().text = reportBattle.gainSilver.ToString();
                    ControlCollection.getControlChildByName(go3, "Blood").GetComponent<UILabel>().text = reportBattle.gainEssence.ToString();
                    // The defender's forces, killed and wounded come from defencerTroops. The
                    // destroyed total uses the same destructions list that fills the right-hand
                    // cards below.
                    int num9 = 0;
                    int num10 = 0;
                    int num11 = 0;
                    int num12 = 0;
                    foreach (ReportBattleTroop reportBattleTroop2 in reportBattle.defencerTroops)
                    {
                        num9 += reportBattleTroop2.troopCount;
                        num10 += reportBattleTroop2.troopLost;
                        num11 += reportBattleTroop2.troopWounded;
                    }
                    foreach (ReportBattleDestruction reportBattleDestruction2 in reportBattle.destructions)
                    {
                        num12 += reportBattleDestruction2.previousLevel - reportBattleDestruction2.newLevel;
                    }
                    ControlCollection.getControlChildByName(go3, "ForcesCount").GetComponent<UILabel>().text = num9.ToString();
                    ControlCollection.getControlChildByName(go3, "KilledCount").GetComponent<UILabel>().text = num10.ToString();
                    ControlCollection.getControlChildByName(go3, "WoundedCount").GetComponent<UILabel>().text = num11.ToString();
                    ControlCollection.getControlChildByName(go3, "DestroyedCount").GetComponent<UILabel>().text = num12.ToString();
                    // The caption closes the summary section. The winning attacker view uses
                    // battleDetailsWin.
                    GameObject root5 = UnityEngine.Object.Instantiate(this.battleDetailsWin) as UnityEngine.GameObject;
                    this.slider.addBlock(root5, "titleBlock");
                }
                else
                {
                    // Lost attack. Each entry is filled the same way as in the winning case, but
                    // cloned from attackFail; only the templates and the closing caption differ.
                    using (List<ReportBattle>.Enumerator enumerator = this.report.battleDetails.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ReportBattle reportBattle3 = enumerator.Current;
                            GameObject root6 = UnityEngine.Object.Instantiate(this.attackFail) as UnityEngine.GameObject;
                            GameObject go4 = this.slider.addBlock(root6, "defenceWin");
                            ControlCollection.setOnClick(ControlCollection.getControlChildByName(go4, "Avatar"), new IOpenUserProfileClick(null, reportBattle3.attackerId, 10));
                            ControlCollection.getControlChildByName(go4, "UserName").GetComponent<UILabel>().text = reportBattle3.attackerUserName;
                            int num13 = reportBattle3.attackerCityCoords / 10000;
                            int num14 = reportBattle3.attackerCityCoords % 10000;
                            ControlCollection.setOnClick(ControlCollection.getControlChildByName(go4, "CityName"), new IOpenAssistantSmallClick(reportBattle3.attackerCityName + " (" + num14 + ":" + num13 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new IOpenCityLoupe(num14, num13, reportBattle3.attackerCityId), new ICloseClick(this.dialog, false)));
                            avatar = ControlCollection.getControlChildByName(go4, "Avatar");
                            ControlCollection.setControlImage(avatar, reportBattle3.attackerUserAvatar);
                            ControlCollection.getControlChildByName(go4, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                            {
                                reportBattle3.attackerCityName,
                                " (",
                                num14,
                                ":",
                                num13,
                                ")"
                            });
                            ControlCollection.getControlChildByName(go4, "Wood").GetComponent<UILabel>().text = reportBattle3.gainWood.ToString();
                            ControlCollection.getControlChildByName(go4, "Iron").GetComponent<UILabel>().text = reportBattle3.gainIron.ToString();
                            ControlCollection.getControlChildByName(go4, "Food").GetComponent<UILabel>().text = reportBattle3.gainFood.ToString();
                            ControlCollection.getControlChildByName(go4, "Stone").GetComponent<UILabel>().text = reportBattle3.gainStone.ToString();
                            ControlCollection.getControlChildByName(go4, "Silver").GetComponent<UILabel>().text = reportBattle3.gainSilver.ToString();
                            ControlCollection.getControlChildByName(go4, "Blood").GetComponent<UILabel>().text = reportBattle3.gainEssence.ToString();
                            int num15 = 0;
                            int num16 = 0;
                            int num17 = 0;
                            int num18 = 0;
                            foreach (ReportBattleTroop reportBattleTroop3 in reportBattle3.attackerTroops)
                            {
                                num15 += reportBattleTroop3.troopCount;
                                num16 += reportBattleTroop3.troopLost;
                                num17 += reportBattleTroop3.troopWounded;
                            }
                            foreach (ReportBattleDestruction reportBattleDestruction3 in reportBattle3.destructions)
                            {
                                num18 += reportBattleDestruction3.previousLevel - reportBattleDestruction3.newLevel;
                            }
                            ControlCollection.getControlChildByName(go4, "ForcesCount").GetComponent<UILabel>().text = num15.ToString();
                            ControlCollection.getControlChildByName(go4, "KilledCount").GetComponent<UILabel>().text = num16.ToString();
                            ControlCollection.getControlChildByName(go4, "WoundedCount").GetComponent<UILabel>().text = num17.ToString();
                            ControlCollection.getControlChildByName(go4, "DestroyedCount").GetComponent<UILabel>().text = num18.ToString();
                        }
                    }
                    // The defender is shown from defenceWin and filled field for field like the
                    // defenceFail block in the winning case.
                    GameObject root7 = UnityEngine.Object.Instantiate(this.defenceWin) as UnityEngine.GameObject;
                    GameObject go5 = this.slider.addBlock(root7, "defenceWin");
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(go5, "Avatar"), new IOpenUserProfileClick(null, reportBattle.defencerId, 10));
                    ControlCollection.getControlChildByName(go5, "UserName").GetComponent<UILabel>().text = reportBattle.defencerUserName;
                    int num19 = reportBattle.defencerCityCoords / 10000;
                    int num20 = reportBattle.defencerCityCoords % 10000;
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(go5, "CityName"), new IOpenAssistantSmallClick(reportBattle.defencerCityName + " (" + num20 + ":" + num19 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num20, num19, reportBattle.defencerCityId), new ICloseClick(this.dialog, false)));
                    avatar = ControlCollection.getControlChildByName(go5, "Avatar");
                    ControlCollection.setControlImage(avatar, reportBattle.defencerUserAvatar);
                    ControlCollection.getControlChildByName(go5, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                    {
                        reportBattle.defencerCityName,
                        " (",
                        num20,
                        ":",
                        num19,
                        ")"
                    });
                    ControlCollection.getControlChildByName(go5, "Wood").GetComponent<UILabel>().text = reportBattle.gainWood.ToString();
                    ControlCollection.getControlChildByName(go5, "Iron").GetComponent<UILabel>().text = reportBattle.gainIron.ToString();
                    ControlCollection.getControlChildByName(go5, "Food").GetComponent<UILabel>().text = reportBattle.gainFood.ToString();
                    ControlCollection.getControlChildByName(go5, "Stone").GetComponent<UILabel>().text = reportBattle.gainStone.ToString();
                    ControlCollection.getControlChildByName(go5, "Silver").GetComponent<UILabel>().text = reportBattle.gainSilver.ToString();
                    ControlCollection.getControlChildByName(go5, "Blood").GetComponent<UILabel>().text = reportBattle.gainEssence.ToString();
                    int num21 = 0;
                    int num22 = 0;
                    int num23 = 0;
                    int num24 = 0;
                    foreach (ReportBattleTroop reportBattleTroop4 in reportBattle.defencerTroops)
                    {
                        num21 += reportBattleTroop4.troopCount;
                        num22 += reportBattleTroop4.troopLost;
                        num23 += reportBattleTroop4.troopWounded;
                    }
                    foreach (ReportBattleDestruction reportBattleDestruction4 in reportBattle.destructions)
                    {
                        num24 += reportBattleDestruction4.previousLevel - reportBattleDestruction4.newLevel;
                    }
                    ControlCollection.getControlChildByName(go5, "ForcesCount").GetComponent<UILabel>().text = num21.ToString();
                    ControlCollection.getControlChildByName(go5, "KilledCount").GetComponent<UILabel>().text = num22.ToString();
                    ControlCollection.getControlChildByName(go5, "WoundedCount").GetComponent<UILabel>().text = num23.ToString();
                    ControlCollection.getControlChildByName(go5, "DestroyedCount").GetComponent<UILabel>().text = num24.ToString();
                    // battleDetailsFail closes the lost attacker view.
                    GameObject root8 = UnityEngine.Object.Instantiate(this.battleDetailsFail) as UnityEngine.GameObject;
                    this.slider.addBlock(root8, "titleBlock");
                }
            }
            else if (this.report.winner)
            {
                // Defender view with the winner flag set. The defender block comes first, then
                // each battle entry as an attackFail block, then battleDetailsFail.
                GameObject root9 = UnityEngine.Object.Instantiate(this.defenceWin) as UnityEngine.GameObject;
                GameObject go6 = this.slider.addBlock(root9, "defenceWin");
                ControlCollection.setOnClick(ControlCollection.getControlChildByName(go6, "Avatar"), new IOpenUserProfileClick(null, reportBattle.defencerId, 10));
                ControlCollection.getControlChildByName(go6, "UserName").GetComponent<UILabel>().text = reportBattle.defencerUserName;
                int num25 = reportBattle.defencerCityCoords / 10000;
                int num26 = reportBattle.defencerCityCoords % 10000;
                ControlCollection.setOnClick(ControlCollection.getControlChildByName(go6, "CityName"), new IOpenAssistantSmallClick(reportBattle.defencerCityName + " (" + num26 + ":" + num25 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num26, num25, reportBattle.defencerCityId), new ICloseClick(this.dialog, false)));
                avatar = ControlCollection.getControlChildByName(go6, "Avatar");
                ControlCollection.setControlImage(avatar, reportBattle.defencerUserAvatar);
                ControlCollection.getControlChildByName(go6, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                {
                    reportBattle.defencerCityName,
                    " (",
                    num26,
                    ":",
                    num25,
                    ")"
                });
                ControlCollection.getControlChildByName(go6, "Wood").GetComponent<UILabel>().text = reportBattle.gainWood.ToString();
                ControlCollection.getControlChildByName(go6, "Iron").GetComponent<UILabel>().text = reportBattle.gainIron.ToString();
                ControlCollection.getControlChildByName(go6, "Food").GetComponent<UILabel>().text = reportBattle.gainFood.ToString();
                ControlCollection.getControlChildByName(go6, "Stone").GetComponent<UILabel>().text = reportBattle.gainStone.ToString();
                ControlCollection.getControlChildByName(go6, "Silver").GetComponent<UILabel>().text = reportBattle.gainSilver.ToString();
                ControlCollection.getControlChildByName(go6, "Blood").GetComponent<UILabel>().text = reportBattle.gainEssence.ToString();
                int num27 = 0;
                int num28 = 0;
                int num29 = 0;
                int num30 = 0;
                foreach (ReportBattleTroop reportBattleTroop5 in reportBattle.defencerTroops)
                {
                    num27 += reportBattleTroop5.troopCount;
                    num28 += reportBattleTroop5.troopLost;
                    num29 += reportBattleTroop5.troopWounded;
                }
                foreach (ReportBattleDestruction reportBattleDestruction5 in reportBattle.destructions)
                {
                    num30 += reportBattleDestruction5.previousLevel - reportBattleDestruction5.newLevel;
                }
                ControlCollection.getControlChildByName(go6, "ForcesCount").GetComponent<UILabel>().text = num27.ToString();
                ControlCollection.getControlChildByName(go6, "KilledCount").GetComponent<UILabel>().text = num28.ToString();
                ControlCollection.getControlChildByName(go6, "WoundedCount").GetComponent<UILabel>().text = num29.ToString();
                ControlCollection.getControlChildByName(go6, "DestroyedCount").GetComponent<UILabel>().text = num30.ToString();
                // Each battle entry still fills its block from its own attacker fields, gains,
                // troops and destructions.
                foreach (ReportBattle reportBattle4 in this.report.battleDetails)
                {
                    GameObject root10 = UnityEngine.Object.Instantiate(this.attackFail) as UnityEngine.GameObject;
                    GameObject go7 = this.slider.addBlock(root10, "defenceWin");
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(go7, "Avatar"), new IOpenUserProfileClick(null, reportBattle4.attackerId, 10));
                    ControlCollection.getControlChildByName(go7, "UserName").GetComponent<UILabel>().text = reportBattle4.attackerUserName;
                    int num31 = reportBattle4.attackerCityCoords / 10000;
                    int num32 = reportBattle4.attackerCityCoords % 10000;
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(go7, "CityName"), new IOpenAssistantSmallClick(reportBattle4.attackerCityName + " (" + num32 + ":" + num31 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num32, num31, reportBattle4.attackerCityId), new ICloseClick(this.dialog, false)));
                    avatar = ControlCollection.getControlChildByName(go7, "Avatar");
                    ControlCollection.setControlImage(avatar, reportBattle4.attackerUserAvatar);
                    ControlCollection.getControlChildByName(go7, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                    {
                        reportBattle4.attackerCityName,
                        " (",
                        num32,
                        ":",
                        num31,
                        ")"
                    });
                    ControlCollection.getControlChildByName(go7, "Wood").GetComponent<UILabel>().text = reportBattle4.gainWood.ToString();
                    ControlCollection.getControlChildByName(go7, "Iron").GetComponent<UILabel>().text = reportBattle4.gainIron.ToString();
                    ControlCollection.getControlChildByName(go7, "Food").GetComponent<UILabel>().text = reportBattle4.gainFood.ToString();
                    ControlCollection.getControlChildByName(go7, "Stone").GetComponent<UILabel>().text = reportBattle4.gainStone.ToString();
                    ControlCollection.getControlChildByName(go7, "Silver").GetComponent<UILabel>().text = reportBattle4.gainSilver.ToString();
                    ControlCollection.getControlChildByName(go7, "Blood").GetComponent<UILabel>().text = reportBattle4.gainEssence.ToString();
                    int num33 = 0;
                    int num34 = 0;
                    int num35 = 0;
                    int num36 = 0;
                    foreach (ReportBattleTroop reportBattleTroop6 in reportBattle4.attackerTroops)
                    {
                        num33 += reportBattleTroop6.troopCount;
                        num34 += reportBattleTroop6.troopLost;
                        num35 += reportBattleTroop6.troopWounded;
                    }
                    foreach (ReportBattleDestruction reportBattleDestruction6 in reportBattle4.destructions)
                    {
                        num36 += reportBattleDestruction6.previousLevel - reportBattleDestruction6.newLevel;
                    }
                    ControlCollection.getControlChildByName(go7, "ForcesCount").GetComponent<UILabel>().text = num33.ToString();
                    ControlCollection.getControlChildByName(go7, "KilledCount").GetComponent<UILabel>().text = num34.ToString();
                    ControlCollection.getControlChildByName(go7, "WoundedCount").GetComponent<UILabel>().text = num35.ToString();
                    ControlCollection.getControlChildByName(go7, "DestroyedCount").GetComponent<UILabel>().text = num36.ToString();
                }
                GameObject root11 = UnityEngine.Object.Instantiate(this.battleDetailsFail) as UnityEngine.GameObject;
                this.slider.addBlock(root11, "titleBlock");
            }
            else
            {
                // Defender view without the winner flag. defenceFail comes first, then each entry
                // as an attackWin block, then battleDetailsWin.
                GameObject root12 = UnityEngine.Object.Instantiate(this.defenceFail) as UnityEngine.GameObject;
                GameObject go8 = this.slider.addBlock(root12, "defenceFail");
                ControlCollection.setOnClick(ControlCollection.getControlChildByName(go8, "Avatar"), new IOpenUserProfileClick(null, reportBattle.defencerId, 10));
                ControlCollection.getControlChildByName(go8, "UserName").GetComponent<UILabel>().text = reportBattle.defencerUserName;
                int num37 = reportBattle.defencerCityCoords / 10000;
                int num38 = reportBattle.defencerCityCoords % 10000;
                ControlCollection.setOnClick(ControlCollection.getControlChildByName(go8, "CityName"), new IOpenAssistantSmallClick(reportBattle.defencerCityName + " (" + num38 + ":" + num37 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num38, num37, reportBattle.defencerCityId), new ICloseClick(this.dialog, false)));
                avatar = ControlCollection.getControlChildByName(go8, "Avatar");
                ControlCollection.setControlImage(avatar, reportBattle.defencerUserAvatar);
                ControlCollection.getControlChildByName(go8, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                {
                    reportBattle.defencerCityName,
                    " (",
                    num38,
                    ":",
                    num37,
                    ")"
                });
                ControlCollection.getControlChildByName(go8, "Wood").GetComponent<UILabel>().text = reportBattle.gainWood.ToString();
                ControlCollection.getControlChildByName(go8, "Iron").GetComponent<UILabel>().text = reportBattle.gainIron.ToString();
                ControlCollection.getControlChildByName(go8, "Food").GetComponent<UILabel>().text = reportBattle.gainFood.ToString();
                ControlCollection.getControlChildByName(go8, "Stone").GetComponent<UILabel>().text = reportBattle.gainStone.ToString();
                ControlCollection.getControlChildByName(go8, "Silver").GetComponent<UILabel>().text = reportBattle.gainSilver.ToString();
                ControlCollection.getControlChildByName(go8, "Blood").GetComponent<UILabel>().text = reportBattle.gainEssence.ToString();
                int num39 = 0;
                int num40 = 0;
                int num41 = 0;
                int num42 = 0;
                foreach (ReportBattleTroop reportBattleTroop7 in reportBattle.defencerTroops)
                {
                    num39 += reportBattleTroop7.troopCount;
                    num40 += reportBattleTroop7.troopLost;
                    num41 += reportBattleTroop7.troopWounded;
                }
                foreach (ReportBattleDestruction reportBattleDestruction7 in reportBattle.destructions)
                {
                    num42 += reportBattleDestruction7.previousLevel - reportBattleDestruction7.newLevel;
                }
                ControlCollection.getControlChildByName(go8, "ForcesCount").GetComponent<UILabel>().text = num39.ToString();
                ControlCollection.getControlChildByName(go8, "KilledCount").GetComponent<UILabel>().text = num40.ToString();
                ControlCollection.getControlChildByName(go8, "WoundedCount").GetComponent<UILabel>().text = num41.ToString();
                ControlCollection.getControlChildByName(go8, "DestroyedCount").GetComponent<UILabel>().text = num42.ToString();
                // Same per-entry fill as the other attacker loops, but cloned from attackWin.
                using (List<ReportBattle>.Enumerator enumerator = this.report.battleDetails.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ReportBattle reportBattle5 = enumerator.Current;
                        GameObject root13 = UnityEngine.Object.Instantiate(this.attackWin) as UnityEngine.GameObject;
                        GameObject go9 = this.slider.addBlock(root13, "defenceWin");
                        ControlCollection.setOnClick(ControlCollection.getControlChildByName(go9, "Avatar"), new IOpenUserProfileClick(null, reportBattle5.attackerId, 10));
                        ControlCollection.getControlChildByName(go9, "UserName").GetComponent<UILabel>().text = reportBattle5.attackerUserName;
                        int num43 = reportBattle5.attackerCityCoords / 10000;
                        int num44 = reportBattle5.attackerCityCoords % 10000;
                        ControlCollection.setOnClick(ControlCollection.getControlChildByName(go9, "CityName"), new IOpenAssistantSmallClick(reportBattle5.attackerCityName + " (" + num44 + ":" + num43 + ")", TextConstants.MOVE_TO(), TextConstants.CANCEL(), new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(num44, num43, reportBattle5.attackerCityId), new ICloseClick(this.dialog, false)));
                        avatar = ControlCollection.getControlChildByName(go9, "Avatar");
                        ControlCollection.setControlImage(avatar, reportBattle5.attackerUserAvatar);
                        ControlCollection.getControlChildByName(go9, "CityName").GetComponent<UILabel>().text = string.Concat(new object[]
                        {
                            reportBattle5.attackerCityName,
                            " (",
                            num44,
                            ":",
                            num43,
                            ")"
                        });
                        ControlCollection.getControlChildByName(go9, "Wood").GetComponent<UILabel>().text = reportBattle5.gainWood.ToString();
                        ControlCollection.getControlChildByName(go9, "Iron").GetComponent<UILabel>().text = reportBattle5.gainIron.ToString();
                        ControlCollection.getControlChildByName(go9, "Food").GetComponent<UILabel>().text = reportBattle5.gainFood.ToString();
                        ControlCollection.getControlChildByName(go9, "Stone").GetComponent<UILabel>().text = reportBattle5.gainStone.ToString();
                        ControlCollection.getControlChildByName(go9, "Silver").GetComponent<UILabel>().text = reportBattle5.gainSilver.ToString();
                        ControlCollection.getControlChildByName(go9, "Blood").GetComponent<UILabel>().text = reportBattle5.gainEssence.ToString();
                        int num45 = 0;
                        int num46 = 0;
                        int num47 = 0;
                        int num48 = 0;
                        foreach (ReportBattleTroop reportBattleTroop8 in reportBattle5.attackerTroops)
                        {
                            num45 += reportBattleTroop8.troopCount;
                            num46 += reportBattleTroop8.troopLost;
                            num47 += reportBattleTroop8.troopWounded;
                        }
                        foreach (ReportBattleDestruction reportBattleDestruction8 in reportBattle5.destructions)
                        {
                            num48 += reportBattleDestruction8.previousLevel - reportBattleDestruction8.newLevel;
                        }
                        ControlCollection.getControlChildByName(go9, "ForcesCount").GetComponent<UILabel>().text = num45.ToString();
                        ControlCollection.getControlChildByName(go9, "KilledCount").GetComponent<UILabel>().text = num46.ToString();
                        ControlCollection.getControlChildByName(go9, "WoundedCount").GetComponent<UILabel>().text = num47.ToString();
                        ControlCollection.getControlChildByName(go9, "DestroyedCount").GetComponent<UILabel>().text = num48.ToString();
                    }
                }
                GameObject root14 = UnityEngine.Object.Instantiate(this.battleDetailsWin) as UnityEngine.GameObject;
                this.slider.addBlock(root14, "titleBlock");
            }
            // flag becomes true if any attacker troop row has troopId 9; the scan stops at the
            // first match. It chooses between the single-row layout and the paired rows below.
            bool flag = false;
            using (List<ReportBattleTroop>.Enumerator enumerator = reportBattle.attackerTroops.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.troopId == 9)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            // Row counts for the card section. The left column holds attacker troops; the right
            // column holds defender troops followed by destructions. For example, 3 attacker
            // troops, 1 defender troop and 2 destructions give both counts 3, so three rows are
            // built.
            int num49 = reportBattle.attackerTroops.Count;
            int num50 = reportBattle.defencerTroops.Count + reportBattle.destructions.Count;
            if (flag)
            {
                // Forcing both counts to 1 makes the loop run once, building a single row named
                // reportCard0.
                num49 = 1;
                num50 = 1;
                for (int k = 0; k < Math.Max(num49, num50); k++)
                {
                    GameObject root16 = UnityEngine.Object.Instantiate(this.reportUnitBuildingCard) as UnityEngine.GameObject;
                    GameObject go11 = this.slider.addBlock(root16, "reportCard" + 0);
                    // The left card always shows attackerTroops[0], whichever row had troopId 9.
                    // The list cannot be empty here, because flag is only set when it has a row.
                    ReportBattleTroop reportBattleTroop11 = reportBattle.attackerTroops[0];
                    // The unit image and name come from GameState.troopShop, indexed by the row's
                    // troopId; the counts come from the report row.
                    TroopInfo troopInfo3 = GameState.troopShop[reportBattleTroop11.troopId];
                    GameObject gameObject8 = UnityEngine.Object.Instantiate(this.reportUnitAttackWin) as UnityEngine.GameObject;
                    ControlCollection.setControlImage(gameObject8, troopInfo3.image);
                    ControlCollection.getControlChildByName(gameObject8, "UnitName").GetComponent<UILabel>().text = troopInfo3.name;
                    ControlCollection.getControlChildByName(gameObject8, "AllCount").GetComponent<UILabel>().text = reportBattleTroop11.troopCount.ToString();
                    ControlCollection.getControlChildByName(gameObject8, "WoundedCount").GetComponent<UILabel>().text = reportBattleTroop11.troopWounded.ToString();
                    ControlCollection.getControlChildByName(gameObject8, "KilledCount").GetComponent<UILabel>().text = reportBattleTroop11.troopLost.ToString();
                    NGUITools.AddChildWithoutInstantiating(go11, gameObject8);
                    // Each card is parented to its row and then offset: x -535 for the attacker
                    // side and 535 for the defender side.
                    gameObject8.transform.localPosition = new Vector3(-535f, 0f);
                    NGUITools.SetActive(gameObject8, true);
                    // Only the first defender row with troopId 9 appears on the right. Without
                    // one, the row has just the left card, and destructions are never shown in
                    // this layout.
                    foreach (ReportBattleTroop reportBattleTroop12 in reportBattle.defencerTroops)
                    {
                        if (reportBattleTroop12.troopId == 9)
                        {
                            TroopInfo troopInfo4 = GameState.troopShop[reportBattleTroop12.troopId];
                            GameObject gameObject9 = UnityEngine.Object.Instantiate(this.reportUnitDefenseWin) as UnityEngine.GameObject;
                            ControlCollection.setControlImage(gameObject9, troopInfo4.image);
                            ControlCollection.getControlChildByName(gameObject9, "UnitName").GetComponent<UILabel>().text = troopInfo4.name;
                            ControlCollection.getControlChildByName(gameObject9, "AllCount").GetComponent<UILabel>().text = reportBattleTroop12.troopCount.ToString();
                            ControlCollection.getControlChildByName(gameObject9, "WoundedCount").GetComponent<UILabel>().text = reportBattleTroop12.troopWounded.ToString();
                            ControlCollection.getControlChildByName(gameObject9, "KilledCount").GetComponent<UILabel>().text = reportBattleTroop12.troopLost.ToString();
                            NGUITools.AddChildWithoutInstantiating(go11, gameObject9);
                            gameObject9.transform.localPosition = new Vector3(535f, 0f);
                            NGUITools.SetActive(gameObject9, true);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Paired layout. Row j shows attacker troop j on the left if it exists. On the
                // right it shows defender troop j, or, once defender troops run out, the
                // destruction at index j minus the defender count.
                for (int j = 0; j < Math.Max(num49, num50); j++)
                {
                    GameObject root15 = UnityEngine.Object.Instantiate(this.reportUnitBuildingCard) as UnityEngine.GameObject;
                    GameObject go10 = this.slider.addBlock(root15, "reportCard" + j);
                    // Count >= j + 1 is the bounds check for index j. A shorter attacker list
                    // leaves the left side of later rows empty.
                    if (reportBattle.attackerTroops.Count >= j + 1)
                    {
                        ReportBattleTroop reportBattleTroop9 = reportBattle.attackerTroops[j];
                        TroopInfo troopInfo = GameState.troopShop[reportBattleTroop9.troopId];
                        GameObject gameObject5 = UnityEngine.Object.Instantiate(this.reportUnitAttackWin) as UnityEngine.GameObject;
                        ControlCollection.setControlImage(gameObject5, troopInfo.image);
                        ControlCollection.getControlChildByName(gameObject5, "UnitName").GetComponent<UILabel>().text = troopInfo.name;
                        ControlCollection.getControlChildByName(gameObject5, "AllCount").GetComponent<UILabel>().text = reportBattleTroop9.troopCount.ToString();
                        ControlCollection.getControlChildByName(gameObject5, "WoundedCount").GetComponent<UILabel>().text = reportBattleTroop9.troopWounded.ToString();
                        ControlCollection.getControlChildByName(gameObject5, "KilledCount").GetComponent<UILabel>().text = reportBattleTroop9.troopLost.ToString();
                        NGUITools.AddChildWithoutInstantiating(go10, gameObject5);
                        gameObject5.transform.localPosition = new Vector3(-535f, 0f);
                        NGUITools.SetActive(gameObject5, true);
                    }
                    // The right side tries defender troops first. Only when index j is past them
                    // does it fall through to destructions.
                    if (reportBattle.defencerTroops.Count >= j + 1)
                    {
                        ReportBattleTroop reportBattleTroop10 = reportBattle.defencerTroops[j];
                        TroopInfo troopInfo2 = GameState.troopShop[reportBattleTroop10.troopId];
                        GameObject gameObject6 = UnityEngine.Object.Instantiate(this.reportUnitDefenseWin) as UnityEngine.GameObject;
                        ControlCollection.setControlImage(gameObject6, troopInfo2.image);
                        ControlCollection.getControlChildByName(gameObject6, "UnitName").GetComponent<UILabel>().text = troopInfo2.name;
                        ControlCollection.getControlChildByName(gameObject6, "AllCount").GetComponent<UILabel>().text = reportBattleTroop10.troopCount.ToString();
                        ControlCollection.getControlChildByName(gameObject6, "WoundedCount").GetComponent<UILabel>().text = reportBattleTroop10.troopWounded.ToString();
                        ControlCollection.getControlChildByName(gameObject6, "KilledCount").GetComponent<UILabel>().text = reportBattleTroop10.troopLost.ToString();
                        NGUITools.AddChildWithoutInstantiating(go10, gameObject6);
                        gameObject6.transform.localPosition = new Vector3(535f, 0f);
                        NGUITools.SetActive(gameObject6, true);
                    }
                    else if (reportBattle.destructions.Count >= j + 1 - reportBattle.defencerTroops.Count)
                    {
                        ReportBattleDestruction reportBattleDestruction9 = reportBattle.destructions[j - reportBattle.defencerTroops.Count];
                        // Building data is looked up by the level before destruction and the
                        // building type, so the card shows the building as it was before the
                        // attack.
                        BuildingInfo buildingInfoByLevelAndType = CommonHelper.getBuildingInfoByLevelAndType(reportBattleDestruction9.previousLevel, reportBattleDestruction9.buildingType);
                        GameObject gameObject7 = UnityEngine.Object.Instantiate(this.reportUnitDefenseWin) as UnityEngine.GameObject;
                        ControlCollection.setControlImage(gameObject7, buildingInfoByLevelAndType.buildingImageName);
                        ControlCollection.getControlChildByName(gameObject7, "UnitName").GetComponent<UILabel>().text = buildingInfoByLevelAndType.buildingName;
                        // Each caption's UILocalize is switched off before its text is replaced,
                        // so NGUI's localization does not put its own caption back over the
                        // before, after and destroyed texts.
                        ControlCollection.getControlChildByName(gameObject7, "AllLabel").GetComponent<UILocalize>().enabled = false;
                        ControlCollection.getControlChildByName(gameObject7, "AllLabel").GetComponent<UILabel>().text = TextConstants.BEFORE();
                        ControlCollection.getControlChildByName(gameObject7, "AllCount").GetComponent<UILabel>().text = reportBattleDestruction9.previousLevel.ToString();
                        ControlCollection.getControlChildByName(gameObject7, "WoundedLabel").GetComponent<UILocalize>().enabled = false;
                        ControlCollection.getControlChildByName(gameObject7, "WoundedLabel").GetComponent<UILabel>().text = TextConstants.AFTER();
                        ControlCollection.getControlChildByName(gameObject7, "WoundedCount").GetComponent<UILabel>().text = reportBattleDestruction9.newLevel.ToString();
                        ControlCollection.getControlChildByName(gameObject7, "KilledLabel").GetComponent<UILocalize>().enabled = false;
                        ControlCollection.getControlChildByName(gameObject7, "KilledLabel").GetComponent<UILabel>().text = TextConstants.DESTROYED1();
                        // On a building card, the killed slot shows levels lost, previousLevel
                        // minus newLevel; for example, 5 and 3 give 2.
                        ControlCollection.getControlChildByName(gameObject7, "KilledCount").GetComponent<UILabel>().text = (reportBattleDestruction9.previousLevel - reportBattleDestruction9.newLevel).ToString();
                        NGUITools.AddChildWithoutInstantiating(go10, gameObject7);
                        gameObject7.transform.localPosition = new Vector3(535f, 0f);
                        NGUITools.SetActive(gameObject7, true);
                    }
                }
            }
        }
    }
}
