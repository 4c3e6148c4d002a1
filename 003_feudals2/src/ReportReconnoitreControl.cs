/*
 * Fills one report in two windows. One is a fixed-layout fail window whose widgets are found once
 * in the constructor. The other is a success window whose scroll content is rebuilt from hidden
 * template objects on each update. show stores the report, picks the window to display from
 * rep.winner and then calls update, which writes both windows whatever is visible. In the success
 * window, how much each section reveals (resources, troops, buildings, sciences) depends on the
 * level of the type-28 building in the viewer's current city. hide queues the fail window for
 * hiding, hides the base control and resets the scroll.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.synelix.feodals2.UI.clicks;

namespace feudals2
{
    /// <summary>
    /// Two window roots share one control: the inherited cntrl holds the success window and cntrl1
    /// the fail window. windowSID, visibleFlag and the base show/hide come from Control.
    /// </summary>
    class ReportReconnoitreControl : Control
    {

        /// <summary>
        /// Report passed to the last show call. update reads it without a null check, so show must
        /// run before any update, or rep is null.
        /// </summary>
        private Report rep;

        /// <summary>
        /// Fail window root. It is shown and hidden through ControlCollection's controlsToShow and
        /// controlsToHide lists rather than through base.show and base.hide.
        /// </summary>
        private GameObject  cntrl1;
        private GameObject  loseClose;
        private GameObject  winClose;

        /// <summary>
        /// Shared small assistant dialog looked up by name. Every city-name link in both windows
        /// gets a cancel action that closes this same instance.
        /// </summary>
        private AssistantSmallControl dialog = null;

        /// <summary>
        /// Fail window widgets, resolved once in the constructor. update only rewrites their text,
        /// images, colors, active state and position, never re-looks them up.
        /// </summary>
        private UILabel loseDate;
        private UILabel loseReportNum;
        private UILabel loseTitleText;
        private GameObject loseAttackCard;
        private GameObject loseDefCard;
        private GameObject loseAttack;
        private GameObject loseDef;

        /// <summary>
        /// Defender card widgets found under loseDefCard. The attacker fields below use the same
        /// child names under loseAttackCard, except for the icon and title names.
        /// </summary>
        private GameObject loseDefIcon;
        private UILabel loseDefUserName;
        private UILabel loseDefCityName;
        private UILabel loseDefForcesCount;
        private UILabel loseDefKilledCount;
        private UILabel loseDefWoundedCount;
        private UILabel loseDefDefTitle;
        private GameObject loseDefCityNameButt;
        private GameObject loseDefAvatar;
        private GameObject loseDefFrame;
        private GameObject loseDefBranch;
        private GameObject loseDefBlood;

        private GameObject loseAttackIcon;
        private UILabel loseAttackUserName;
        private UILabel loseAttackCityName;
        private UILabel loseAttackForcesCount;
        private UILabel loseAttackKilledCount;
        private UILabel loseAttackWoundedCount;
        private UILabel loseAttackerAttackerTitle;
        private GameObject loseAttackCityNameButt;
        private GameObject loseAttackAvatar;
        private GameObject loseAttackCardFrame;
        private GameObject loseAttackCardBranch;
        private GameObject loseAttackCardBlood;

        /// <summary>
        /// Templates inside the success window. update clones them into the slider, then
        /// deactivates the originals after all cloning is done.
        /// </summary>
        private UILabel winDate;
        private UILabel winReportNum;
        private GameObject winWinTitle;
        private GameObject winAttack;
        private GameObject winDef;
        private GameObject winSubTitle;
        private GameObject winMoreInfo;
        private GameObject winResourceCard;
        private GameObject winUnitBuildingCard;
        private GameObject winUnitBuildingInfo;
        private GameObject winNotScout;

        /// <summary>
        /// Avatar children of the attack and defence blocks cloned by the latest update. They are
        /// reassigned each time, so they never point at the templates.
        /// </summary>
        private GameObject winAttackAvatar;
        private GameObject winDefAvatar;

        /// <summary>
        /// Both components live on the same "Scroll View" object as the panel resized in the
        /// constructor.
        /// </summary>
        private UIScrollView scrollView;
        private UIApexSlider slider;

        public ReportReconnoitreControl()
        {
            // Both windows must exist under these names when the control is built. Every later
            // child lookup in the constructor hangs off these two roots or their card children.
            cntrl = ControlCollection.getInstance().getNamedGO("ReportScoutingWin");
            cntrl1 = ControlCollection.getInstance().getNamedGO("ReportScoutingFail");
            loseClose = ControlCollection.getControlChildByName(cntrl1, "Close");
            winClose = ControlCollection.getControlChildByName(cntrl, "Close");

            // The cast expects the named control "AssistantSmallWindow" to be an
            // AssistantSmallControl. It is used only to build the close action for city-name
            // dialogs.
            dialog = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");

            loseDate = ControlCollection.getControlChildByName(cntrl1, "DateTime").GetComponent<UILabel>();
            loseReportNum = ControlCollection.getControlChildByName(cntrl1, "ReportNum").GetComponent<UILabel>();
            loseTitleText = ControlCollection.getControlChildByName(cntrl1, "TitleText").GetComponent<UILabel>();
            loseAttackCard = ControlCollection.getControlChildByName(cntrl1, "UserCardAttack");
            loseDefCard = ControlCollection.getControlChildByName(cntrl1, "UserCardDef");

            loseAttack = ControlCollection.getControlChildByName(cntrl1, "ReportScoutAttack");
            loseDef = ControlCollection.getControlChildByName(cntrl1, "ReportScoutDef");


            loseDefIcon = ControlCollection.getControlChildByName(loseDefCard, "DefIcon");
            loseDefUserName = ControlCollection.getControlChildByName(loseDefCard, "UserName").GetComponent<UILabel>();
            loseDefCityName = ControlCollection.getControlChildByName(loseDefCard, "CityName").GetComponent<UILabel>();
            // The same CityName child is kept twice: as a UILabel for text and color, and as a
            // GameObject so a click handler can be attached to it.
            loseDefCityNameButt = ControlCollection.getControlChildByName(loseDefCard, "CityName");
            loseDefDefTitle = ControlCollection.getControlChildByName(loseDefCard, "DefTitle").GetComponent<UILabel>();
            loseDefForcesCount = ControlCollection.getControlChildByName(loseDefCard, "ForcesCount").GetComponent<UILabel>();
            loseDefKilledCount = ControlCollection.getControlChildByName(loseDefCard, "KilledCount").GetComponent<UILabel>();
            loseDefWoundedCount = ControlCollection.getControlChildByName(loseDefCard, "WoundedCount").GetComponent<UILabel>();
            loseDefAvatar = ControlCollection.getControlChildByName(loseDefCard, "Avatar");
            loseDefFrame = ControlCollection.getControlChildByName(loseDefCard, "Frame");
            loseDefBranch = ControlCollection.getControlChildByName(loseDefCard, "Branch");
            loseDefBlood = ControlCollection.getControlChildByName(loseDefCard, "Blood");

            loseAttackIcon = ControlCollection.getControlChildByName(loseAttackCard, "AttackIcon");
            loseAttackUserName = ControlCollection.getControlChildByName(loseAttackCard, "UserName").GetComponent<UILabel>();
            loseAttackCityName = ControlCollection.getControlChildByName(loseAttackCard, "CityName").GetComponent<UILabel>();
            // Attacker counterpart of loseDefCityNameButt: the label above and this GameObject are
            // the same CityName child under loseAttackCard.
            loseAttackCityNameButt = ControlCollection.getControlChildByName(loseAttackCard, "CityName"); 
            loseAttackerAttackerTitle = ControlCollection.getControlChildByName(loseAttackCard, "AttackerTitle").GetComponent<UILabel>();
            loseAttackForcesCount = ControlCollection.getControlChildByName(loseAttackCard, "ForcesCount").GetComponent<UILabel>();
            loseAttackKilledCount = ControlCollection.getControlChildByName(loseAttackCard, "KilledCount").GetComponent<UILabel>();
            loseAttackWoundedCount = ControlCollection.getControlChildByName(loseAttackCard, "WoundedCount").GetComponent<UILabel>();
            loseAttackAvatar = ControlCollection.getControlChildByName(loseAttackCard, "Avatar");
            loseAttackCardFrame = ControlCollection.getControlChildByName(loseAttackCard, "Frame");
            loseAttackCardBranch = ControlCollection.getControlChildByName(loseAttackCard, "Branch");
            loseAttackCardBlood = ControlCollection.getControlChildByName(loseAttackCard, "Blood");

            winDate = ControlCollection.getControlChildByName(cntrl, "DateTime").GetComponent<UILabel>();
            winReportNum = ControlCollection.getControlChildByName(cntrl, "ReportNum").GetComponent<UILabel>();
            winWinTitle = ControlCollection.getControlChildByName(cntrl, "WinTitle");
            winAttack = ControlCollection.getControlChildByName(cntrl, "ReportScoutAttack");
            winDef = ControlCollection.getControlChildByName(cntrl, "ReportScoutDef");
            winSubTitle = ControlCollection.getControlChildByName(cntrl, "ReportSubtitle");
            winMoreInfo = ControlCollection.getControlChildByName(cntrl, "ReportMoreInfo");
            winResourceCard = ControlCollection.getControlChildByName(cntrl, "ReportResourceCard");
            winUnitBuildingCard = ControlCollection.getControlChildByName(cntrl, "ReportUnitBuildingCard");
            winUnitBuildingInfo = ControlCollection.getControlChildByName(cntrl, "ReportUnitBuildingInfo");
            winNotScout = ControlCollection.getControlChildByName(cntrl, "ReportNotScout");

            // One lookup serves the scroll view, the slider and the panel, since all three
            // components sit on this single GameObject.
            GameObject go = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = go.GetComponent<UIScrollView>();
            slider = go.GetComponent<UIApexSlider>();

            // The panel is resized once, at construction, not on each show or update.
            CommonHelper.aspectRatioResizePanel(go.GetComponent<UIPanel>(), 2);
        }

        public void show(Report rep)
        {
            // Close handlers are rebound on every show, each bound to this control, so both the
            // fail and the success close buttons act on the same instance.
            ControlCollection.setOnClick(loseClose, new ICloseClick(this));
            ControlCollection.setOnClick(winClose, new ICloseClick(this));
        
            this.rep = rep;
            // rep.winner alone picks the window. true shows the success window through base.show.
            // false queues cntrl1 and sets visibleFlag by hand. Both paths then fill the windows
            // through update.
            if (this.rep.winner == true)
            {
                base.show();
            }
            else
            {
                // The fail window is queued with the same windowSID that hide later uses in
                // controlsToHide, pairing the show and hide entries.
                ControlCollection.getInstance().controlsToShow.Add(new Pair<GameObject, string>(cntrl1, windowSID));
                visibleFlag = true;
            }

            // update fills both windows, not only the one shown, so switching the visible window
            // needs no extra refresh.
            update();
        }


        public override void hide()
        {
            // cntrl1 is queued for hiding even when only the success window was shown, so one hide
            // covers whichever path show took.
            ControlCollection.getInstance().controlsToHide.Add(new Pair<GameObject, string>(cntrl1, windowSID));
            base.hide();
            // Reset after hiding, so the next report opens its scroll list at the start rather
            // than at the old offset.
            scrollView.ResetPosition();
        }

        public override void update()
        {
            // rep.time is a Unix timestamp. The label shows the time on the first line and the
            // date on the second.
            DateTime dt = CommonHelper.ConvertFromUnixTimestamp(rep.time);
            loseDate.text = CommonHelper.ConvertToTimeString(dt) + "\n" + CommonHelper.ConvertToDateString(dt);
            // Report number label: the REPORT text, a line break, then № and the report id.
            loseReportNum.text = TextConstants.REPORT() + "\n№" + rep.reportId;
            // The fail window title formats REPORT_TYPE_ATTACK with attackerName then
            // deffencerName. The success window title below uses the same call.
            loseTitleText.text = String.Format(TextConstants.REPORT_TYPE_ATTACK(), rep.attackerName, rep.deffencerName);

            //показ карточек нападавшего и обороняющегося в зависимости от того кто напал
            ReportBattle repBattle = (ReportBattle)rep.detail;
            // A null detail ends update here, before the success window or slider is touched. The
            // cast above throws InvalidCastException if detail holds a non-ReportBattle object.
            if (repBattle == null) { return; }
            // Card order follows the viewer. When the current user is the attacker, the attack
            // card gets y = 443 and the defence card y = 158. Otherwise the two values swap, so
            // the viewer's own side always sits at the larger y.
            if (repBattle.attackerId == GameState.currentUser.id)
            {
                loseAttack.transform.localPosition = new Vector3(0, 443);
                loseDef.transform.localPosition = new Vector3(0, 158);
            }
            else
            {
                loseAttack.transform.localPosition = new Vector3(0, 158);
                loseDef.transform.localPosition = new Vector3(0, 443);
            }
            
            //установка аватаров
            ControlCollection.setOnClick(loseAttackAvatar, new IOpenUserProfileClick(null, repBattle.attackerId, 10));
            // Each avatar opens the profile of its own side's user id. Images are set after the
            // click bindings and do not depend on them.
            ControlCollection.setOnClick(loseDefAvatar, new IOpenUserProfileClick(null, repBattle.defencerId, 10));
            ControlCollection.setControlImage(loseAttackAvatar, repBattle.attackerUserAvatar);
            ControlCollection.setControlImage(loseDefAvatar, repBattle.defencerUserAvatar);
 
            //установка имен пользователей и городов
            loseDefUserName.text = repBattle.defencerUserName;
            loseAttackUserName.text = repBattle.attackerUserName;

            // Coordinates pack both axes into one int: Y = coords / 10000 and X = coords % 10000.
            // For example, 1230456 gives Y 123 and X 456, and the label ends in "(456:123)". The
            // split only round-trips while X stays below 10000.
            int loseDefCityY = repBattle.defencerCityCoords / 10000;
            int loseDefCityX = repBattle.defencerCityCoords % 10000;
            loseDefCityName.text = repBattle.defencerCityName + " (" + loseDefCityX + ":" + loseDefCityY + ")";

            // Clicking the city name opens the assistant dialog titled with the same
            // name-and-coordinates text. Its confirm action opens the city loupe at X, Y for the
            // defender's city id, and its cancel action closes the shared dialog.
            ControlCollection.setOnClick(loseDefCityNameButt, new IOpenAssistantSmallClick(

                loseDefCityName.text.ToString(),

                TextConstants.MOVE_TO(),
                TextConstants.CANCEL(),

                new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(loseDefCityX, loseDefCityY, repBattle.defencerCityId),
                new ICloseClick(dialog)));

            // Same unpacking for the attacker's city, built from attackerCityCoords and
            // attackerCityId.
            int attCity2Y = repBattle.attackerCityCoords / 10000;
            int attCity2X = repBattle.attackerCityCoords % 10000;
            loseAttackCityName.text = repBattle.attackerCityName + " (" + attCity2X + ":" + attCity2Y + ")";

            ControlCollection.setOnClick(loseAttackCityNameButt, new IOpenAssistantSmallClick(

                loseAttackCityName.text.ToString(),

                TextConstants.MOVE_TO(),
                TextConstants.CANCEL(),

                new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(attCity2X, attCity2Y, repBattle.attackerCityId), 
                new ICloseClick(dialog)));

            // All six counts default to UNKNOWN. A side's counts change only if its troop list
            // holds an entry with troopId 9.
            loseDefForcesCount.text = TextConstants.UNKNOWN();
            loseDefKilledCount.text = TextConstants.UNKNOWN();
            loseDefWoundedCount.text = TextConstants.UNKNOWN();
            loseAttackForcesCount.text = TextConstants.UNKNOWN();
            loseAttackKilledCount.text = TextConstants.UNKNOWN();
            loseAttackWoundedCount.text = TextConstants.UNKNOWN();

            // If several attacker entries have troopId 9, the last one's numbers remain. An empty
            // list leaves all three labels UNKNOWN.
            foreach (ReportBattleTroop a in repBattle.attackerTroops)
            {
                if (a.troopId == 9)
                {
                    loseAttackForcesCount.text = a.troopCount.ToString();
                    loseAttackKilledCount.text = a.troopLost.ToString();
                    loseAttackWoundedCount.text = a.troopWounded.ToString();
                }
            }

            // Same rule for the defender list: only troopId 9 entries write, the last one wins,
            // and no match keeps UNKNOWN.
            foreach (ReportBattleTroop d in repBattle.defencerTroops)
            {
                if (d.troopId == 9)
                {
                    loseDefForcesCount.text = d.troopCount.ToString();
                    loseDefKilledCount.text = d.troopLost.ToString();
                    loseDefWoundedCount.text = d.troopWounded.ToString();
                }
            }

            // Fail window styling uses rep.winner only. true marks the attacker card as winner and
            // the defender as loser, false the reverse. Images, blood/branch visibility, label
            // colors and titles swap as a set, so a new card widget must be styled in both
            // branches.
            if (rep.winner == true)
            {
                ControlCollection.setControlImage(loseAttackCard, "win_background");
                ControlCollection.setControlImage(loseDefCard, "defeat_background");
                ControlCollection.setControlImage(loseAttackIcon, "win_attack");
                ControlCollection.setControlImage(loseDefIcon, "defeat_defence");
                ControlCollection.setControlImage(loseAttackCardFrame, "win_frame");
                ControlCollection.setControlImage(loseDefFrame, "defeat_frame");
                NGUITools.SetActive(loseAttackCardBlood, false);
                NGUITools.SetActive(loseAttackCardBranch, true);
                NGUITools.SetActive(loseDefBlood, true);
                NGUITools.SetActive(loseDefBranch, false);

                // One color triple goes with the win images and the other with the defeat images.
                // Both branches use just these two triples, swapped between the cards.
                loseAttackUserName.color = CommonHelper.convertColor(16, 38, 0);
                loseAttackCityName.color = CommonHelper.convertColor(16, 38, 0);
                loseAttackerAttackerTitle.color = CommonHelper.convertColor(16, 38, 0);
                loseDefUserName.color = CommonHelper.convertColor(38, 8, 6);
                loseDefCityName.color = CommonHelper.convertColor(38, 8, 6);
                loseDefDefTitle.color = CommonHelper.convertColor(38, 8, 6);

                loseAttackerAttackerTitle.text = TextConstants.WINNER();
                loseDefDefTitle.text = TextConstants.LOSER();
            }
            else
            {
                ControlCollection.setControlImage(loseAttackCard, "defeat_background");
                ControlCollection.setControlImage(loseDefCard, "win_background");
                ControlCollection.setControlImage(loseAttackIcon, "defeat_attack");
                ControlCollection.setControlImage(loseDefIcon, "win_defence");
                ControlCollection.setControlImage(loseAttackCardFrame, "defeat_frame");
                ControlCollection.setControlImage(loseDefFrame, "win_frame");
                NGUITools.SetActive(loseAttackCardBlood, true);
                NGUITools.SetActive(loseAttackCardBranch, false);
                NGUITools.SetActive(loseDefBlood, false);
                NGUITools.SetActive(loseDefBranch, true);

                loseAttackUserName.color = CommonHelper.convertColor(38, 8, 6);
                loseAttackCityName.color = CommonHelper.convertColor(38, 8, 6);
                loseAttackerAttackerTitle.color = CommonHelper.convertColor(38, 8, 6);
                loseDefUserName.color = CommonHelper.convertColor(16, 38, 0);
                loseDefCityName.color = CommonHelper.convertColor(16, 38, 0);
                loseDefDefTitle.color = CommonHelper.convertColor(16, 38, 0);

                loseAttackerAttackerTitle.text = TextConstants.LOSER();
                loseDefDefTitle.text = TextConstants.WINNER();
            }

            // The slider is cleared and re-initialised before any block is added in this call, and
            // the indent is set after init. Every block below is appended through addBlock after
            // this reset.
            slider.clear();
            slider.init();
            slider.indent = 10.0f;

            dt = CommonHelper.ConvertFromUnixTimestamp(rep.time);
            winDate.text = CommonHelper.ConvertToTimeString(dt) + "\n" + CommonHelper.ConvertToDateString(dt);
            winReportNum.text = TextConstants.REPORT() + "\n№" + rep.reportId;

            // The loop runs once, with i = 1. It adds one clone of the title template named
            // spacer1 with its TitleText hidden.
            for (int i = 1; i < 2; i++)
            {
                GameObject empt = GameObject.Instantiate(winWinTitle) as GameObject;
                GameObject cell = slider.addBlock(empt, "spacer" + i);
                GameObject comp = ControlCollection.getControlChildByName(cell, "TitleText");
                NGUITools.SetActive(comp, false);
            }

            GameObject winTitle = GameObject.Instantiate(winWinTitle) as GameObject;
            UILabel winTitleText = ControlCollection.getControlChildByName(winTitle, "TitleText").GetComponent<UILabel>();
            winTitleText.text = String.Format(TextConstants.REPORT_TYPE_ATTACK(), rep.attackerName, rep.deffencerName);
            // The title block carries the same formatted attacker/defender text as the fail
            // window's title.
            GameObject winTitleCell = slider.addBlock(winTitle, "blockTitle");

            repBattle = (ReportBattle)rep.detail;
            // This check repeats the one above. The spacer and title blocks are already added by
            // this point.
            if (repBattle == null) { return; }

            int defCityY = repBattle.defencerCityCoords / 10000;
            int defCityX = repBattle.defencerCityCoords % 10000;

            int attCityY = repBattle.attackerCityCoords / 10000;
            int attCityX = repBattle.attackerCityCoords % 10000;

            GameObject attack, defence;

            // Block order depends on the viewer: the attack block is added first when the current
            // user attacked, otherwise the defence block goes first. Both keep their block names
            // winBlock and loseBlock either way.
            if (repBattle.attackerId == GameState.currentUser.id)
            {
                GameObject winAt = GameObject.Instantiate(winAttack) as GameObject;
                attack = slider.addBlock(winAt, "winBlock");

                GameObject winDe = GameObject.Instantiate(winDef) as GameObject;
                defence = slider.addBlock(winDe, "loseBlock");
            }
            else
            {
                GameObject winDe = GameObject.Instantiate(winDef) as GameObject;
                defence = slider.addBlock(winDe, "loseBlock");

                GameObject winAt = GameObject.Instantiate(winAttack) as GameObject;
                attack = slider.addBlock(winAt, "winBlock");
            }

            // The avatar is taken from the fresh clone, so clicks and images go to the visible
            // block, not the template.
            winAttackAvatar = ControlCollection.getControlChildByName(attack, "Avatar");
            ControlCollection.setControlImage(winAttackAvatar, repBattle.attackerUserAvatar);
            ControlCollection.setOnClick(winAttackAvatar, new IOpenUserProfileClick(null, repBattle.attackerId, 10));            
            // The city link here passes literal button texts instead of TextConstants, with the
            // same loupe and close actions as the fail window's links.
            ControlCollection.setOnClick(ControlCollection.getControlChildByName(attack, "CityName"),
                new IOpenAssistantSmallClick(repBattle.attackerCityName + " (" + attCityX + ":" + attCityY + ")", "Перейти", "Отмена", new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(attCityX, attCityY, repBattle.attackerCityId),
            new ICloseClick(dialog)));

            winDefAvatar = ControlCollection.getControlChildByName(defence, "Avatar");
            ControlCollection.setControlImage(winDefAvatar, repBattle.defencerUserAvatar);
            ControlCollection.setOnClick(winDefAvatar, new IOpenUserProfileClick(null, repBattle.defencerId, 10));
            
            ControlCollection.setOnClick(ControlCollection.getControlChildByName(defence, "CityName"),
                new IOpenAssistantSmallClick(repBattle.defencerCityName + " (" + defCityX + ":" + defCityY + ")", "Перейти", "Отмена", new com.synelix.feodals2.UI.clicks.IOpenCityLoupe(defCityX, defCityY, repBattle.defencerCityId),
            new ICloseClick(dialog)));

            // Success window styling needs both rep.winner and the current user being the
            // attacker. Every other case, including a won report where the viewer is not the
            // attacker, takes the else branch and shows the attacker as loser.
            if ((rep.winner == true) && (repBattle.attackerId == GameState.currentUser.id))
            {
                // The two templates use different child names (UserCardWin and Winner under
                // attack, UserCardFail and Label under defence), so they cannot be swapped for
                // each other.
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(attack, "UserCardWin"), "win_background");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(defence, "UserCardFail"), "defeat_background");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(attack, "AttackIcon"), "win_attack");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(defence, "DefIcon"), "defeat_defence");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(attack, "Frame"), "win_frame");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(defence, "Frame"), "defeat_frame");
                
                NGUITools.SetActive(ControlCollection.getControlChildByName(attack, "Blood"), false);
                NGUITools.SetActive(ControlCollection.getControlChildByName(attack, "Branch"), true);
                NGUITools.SetActive(ControlCollection.getControlChildByName(defence, "Blood"), true);
                NGUITools.SetActive(ControlCollection.getControlChildByName(defence, "Branch"), false);

                ControlCollection.getControlChildByName(attack, "Winner").GetComponent<UILabel>().text = TextConstants.WINNER();
                ControlCollection.getControlChildByName(attack, "UserName").GetComponent<UILabel>().text = repBattle.attackerUserName;
                ControlCollection.getControlChildByName(attack, "CityName").GetComponent<UILabel>().text = repBattle.attackerCityName + " (" + attCityX + ":" + attCityY + ")";

                ControlCollection.getControlChildByName(defence, "Label").GetComponent<UILabel>().text = TextConstants.LOSER();
                ControlCollection.getControlChildByName(defence, "UserName").GetComponent<UILabel>().text = repBattle.defencerUserName;
                ControlCollection.getControlChildByName(defence, "CityName").GetComponent<UILabel>().text = repBattle.defencerCityName + " (" + defCityX + ":" + defCityY + ")";

                ControlCollection.getControlChildByName(attack, "Winner").GetComponent<UILabel>().color = CommonHelper.convertColor(16, 38, 0);
                ControlCollection.getControlChildByName(attack, "UserName").GetComponent<UILabel>().color = CommonHelper.convertColor(16, 38, 0);
                ControlCollection.getControlChildByName(attack, "CityName").GetComponent<UILabel>().color = CommonHelper.convertColor(16, 38, 0);
                ControlCollection.getControlChildByName(defence, "Label").GetComponent<UILabel>().color = CommonHelper.convertColor(38, 8, 6);
                ControlCollection.getControlChildByName(defence, "UserName").GetComponent<UILabel>().color = CommonHelper.convertColor(38, 8, 6);
                ControlCollection.getControlChildByName(defence, "CityName").GetComponent<UILabel>().color = CommonHelper.convertColor(38, 8, 6);
            }
            else 
            {
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(attack, "UserCardWin"), "defeat_background");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(defence, "UserCardFail"), "win_background");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(attack, "AttackIcon"), "defeat_attack");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(defence, "DefIcon"), "win_defence");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(attack, "Frame"), "defeat_frame");
                ControlCollection.setControlImage(ControlCollection.getControlChildByName(defence, "Frame"), "win_frame");

                NGUITools.SetActive(ControlCollection.getControlChildByName(attack, "Blood"), true);
                NGUITools.SetActive(ControlCollection.getControlChildByName(attack, "Branch"), false);
                NGUITools.SetActive(ControlCollection.getControlChildByName(defence, "Blood"), false);
                NGUITools.SetActive(ControlCollection.getControlChildByName(defence, "Branch"), true);

                ControlCollection.getControlChildByName(attack, "Winner").GetComponent<UILabel>().text = TextConstants.LOSER();
                ControlCollection.getControlChildByName(attack, "UserName").GetComponent<UILabel>().text = repBattle.attackerUserName;
                ControlCollection.getControlChildByName(attack, "CityName").GetComponent<UILabel>().text = repBattle.attackerCityName + " (" + attCityX + ":" + attCityY + ")";

                ControlCollection.getControlChildByName(defence, "Label").GetComponent<UILabel>().text = TextConstants.WINNER();
                ControlCollection.getControlChildByName(defence, "UserName").GetComponent<UILabel>().text = repBattle.defencerUserName;
                ControlCollection.getControlChildByName(defence, "CityName").GetComponent<UILabel>().text = repBattle.defencerCityName + " (" + defCityX + ":" + defCityY + ")";

                ControlCollection.getControlChildByName(attack, "Winner").GetComponent<UILabel>().color = CommonHelper.convertColor(38, 8, 6);
                ControlCollection.getControlChildByName(attack, "UserName").GetComponent<UILabel>().color = CommonHelper.convertColor(38, 8, 6);
                ControlCollection.getControlChildByName(attack, "CityName").GetComponent<UILabel>().color = CommonHelper.convertColor(38, 8, 6);
                ControlCollection.getControlChildByName(defence, "Label").GetComponent<UILabel>().color = CommonHelper.convertColor(16, 38, 0);
                ControlCollection.getControlChildByName(defence, "UserName").GetComponent<UILabel>().color = CommonHelper.convertColor(16, 38, 0);
                ControlCollection.getControlChildByName(defence, "CityName").GetComponent<UILabel>().color = CommonHelper.convertColor(16, 38, 0);
            }

            // Counts in both cloned blocks start as UNKNOWN. The loops below may overwrite them.
            ControlCollection.getControlChildByName(attack, "ForcesCount").GetComponent<UILabel>().text = TextConstants.UNKNOWN();
            ControlCollection.getControlChildByName(attack, "KilledCount").GetComponent<UILabel>().text = TextConstants.UNKNOWN();
            ControlCollection.getControlChildByName(attack, "WoundedCount").GetComponent<UILabel>().text = TextConstants.UNKNOWN();
            ControlCollection.getControlChildByName(defence, "ForcesCount").GetComponent<UILabel>().text = TextConstants.UNKNOWN();
            ControlCollection.getControlChildByName(defence, "KilledCount").GetComponent<UILabel>().text = TextConstants.UNKNOWN();
            ControlCollection.getControlChildByName(defence, "WoundedCount").GetComponent<UILabel>().text = TextConstants.UNKNOWN();

            // flag records whether the troopId 9 entry has been seen. Each entry checked before it
            // writes 0 into forces and killed, and after it is found later entries leave its
            // values. Attacker troops [3, 5] end as 0, 0 with wounded still UNKNOWN; [3, 9, 5]
            // keep the 9 entry's counts; an empty list keeps all three UNKNOWN.
            bool flag = false;

            foreach (ReportBattleTroop a in repBattle.attackerTroops)
            {
                if (a.troopId == 9)
                {
                    ControlCollection.getControlChildByName(attack, "ForcesCount").GetComponent<UILabel>().text = a.troopCount.ToString();
                    ControlCollection.getControlChildByName(attack, "KilledCount").GetComponent<UILabel>().text = a.troopLost.ToString();
                    ControlCollection.getControlChildByName(attack, "WoundedCount").GetComponent<UILabel>().text = a.troopWounded.ToString();
                    flag = true;
                }

                if (flag == false)
                {
                    ControlCollection.getControlChildByName(attack, "ForcesCount").GetComponent<UILabel>().text = "0";
                    ControlCollection.getControlChildByName(attack, "KilledCount").GetComponent<UILabel>().text = "0";
                }
            }

            // Reset so the defender loop starts without the attacker's result.
            flag = false;

            foreach (ReportBattleTroop d in repBattle.defencerTroops)
            {
                if (d.troopId == 9)
                {
                    ControlCollection.getControlChildByName(defence, "ForcesCount").GetComponent<UILabel>().text = d.troopCount.ToString();
                    ControlCollection.getControlChildByName(defence, "KilledCount").GetComponent<UILabel>().text = d.troopLost.ToString();
                    ControlCollection.getControlChildByName(defence, "WoundedCount").GetComponent<UILabel>().text = d.troopWounded.ToString();
                    flag = true;
                }

                if (flag == false)
                {
                    ControlCollection.getControlChildByName(defence, "ForcesCount").GetComponent<UILabel>().text = "0";
                    ControlCollection.getControlChildByName(defence, "KilledCount").GetComponent<UILabel>().text = "0";
                }
            }

            // Level of the type-28 building in the viewer's current city, not taken from the
            // report. It is 0 when there is none, and the last match counts when there are
            // several. Every reveal threshold below compares against this value.
            int communicationCenterLevel = 0;
            foreach (ObjectPosition builds in GameState.currentCity.buildings)
            {
                if (builds.baseObject.type == 28)
                {
                    communicationCenterLevel = builds.buildingLevel;
                }
            }

            GameObject go3 = GameObject.Instantiate(winSubTitle) as GameObject;
            GameObject goInstance3 = slider.addBlock(go3, "winSubTitle");

            // Plain int sum of the six resource fields in the report. It is shown only as a total
            // and only from level 16.
            int allResources = (
                repBattle.wasStone +
                repBattle.wasWood +
                repBattle.wasFood +
                repBattle.wasIron +
                repBattle.wasSilver +
                repBattle.wasEssence);

            ControlCollection.getControlChildByName(goInstance3, "Title").GetComponent<UILabel>().text = TextConstants.RESOURCES() + ":";
            // The resource total shows from level 16. Below that the Label2 text reads TOTAL_COLON
            // followed by ???.
            if (communicationCenterLevel >= 16)
            {
                ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " " + allResources;
            }
            else
            {
                ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " ???";
            }

            // Below level 20 the resource breakdown is replaced by NotScout and MoreInfo blocks.
            // From 20 the six counts are filled. So levels 16–19 show the total but not the
            // breakdown.
            if (communicationCenterLevel < 20)
            {
                go3 = GameObject.Instantiate(winNotScout) as GameObject;
                slider.addBlock(go3, "winNotScout");

                go3 = GameObject.Instantiate(winMoreInfo) as GameObject;
                slider.addBlock(go3, "winMoreInfoTroops");
            }
            else
            {

                go3 = GameObject.Instantiate(winResourceCard) as GameObject;
                GameObject goReportResourceCard = slider.addBlock(go3, "winUnitBuildingCard");

                ControlCollection.getControlChildByName(goReportResourceCard, "StoneCount").GetComponent<UILabel>().text = repBattle.wasStone.ToString();
                ControlCollection.getControlChildByName(goReportResourceCard, "WoodCount").GetComponent<UILabel>().text = repBattle.wasWood.ToString();
                ControlCollection.getControlChildByName(goReportResourceCard, "FoodCount").GetComponent<UILabel>().text = repBattle.wasFood.ToString();
                ControlCollection.getControlChildByName(goReportResourceCard, "IronCount").GetComponent<UILabel>().text = repBattle.wasIron.ToString();
                ControlCollection.getControlChildByName(goReportResourceCard, "SilverCount").GetComponent<UILabel>().text = repBattle.wasSilver.ToString();
                ControlCollection.getControlChildByName(goReportResourceCard, "BloodCount").GetComponent<UILabel>().text = repBattle.wasEssence.ToString();
            }
            // The troop section exists only from level 2. Below that, not even its subtitle is
            // added. It lists only defencerTroops.
            if (communicationCenterLevel >= 2)
            {
                go3 = GameObject.Instantiate(winSubTitle) as GameObject;
                goInstance3 = slider.addBlock(go3, "winSubTitle");

                // A new card is cloned at i = 0, 6, 12 and so on, so each card holds up to six
                // cells. The first iteration always creates a card before any cell is parented to
                // goTroopCard.
                GameObject goTroopCard = null;
                int i = 0;
                int allTroops = 0;

                foreach (ReportBattleTroop troopInfo in repBattle.defencerTroops)
                {
                    // allTroops sums troopCount without subtracting troopLost. Each cell, by
                    // contrast, shows count minus lost.
                    allTroops += troopInfo.troopCount;
                    if ((i % 6) == 0)
                    {
                        GameObject go = GameObject.Instantiate(winUnitBuildingCard) as GameObject;
                        goTroopCard = slider.addBlock(go, "winUnitBuildingCard");
                    }

                    GameObject goReportTroopInfo = GameObject.Instantiate(winUnitBuildingInfo) as GameObject;
                    UILabel winCount1 = ControlCollection.getControlChildByName(goReportTroopInfo, "Count").GetComponent<UILabel>();
                    UILabel winName1 = ControlCollection.getControlChildByName(goReportTroopInfo, "Name").GetComponent<UILabel>();
                    // Name and image come from GameState.troopShop keyed by troopId as int?, and
                    // the name is shortened with getShortString at 11.
                    winName1.text = CommonHelper.getShortString(GameState.troopShop[(int?)(troopInfo.troopId)].name, 11);
                    ControlCollection.setControlImage(goReportTroopInfo, GameState.troopShop[(int?)(troopInfo.troopId)].image);
                    if (communicationCenterLevel >= 10)
                    {
                        // From level 10 a cell shows survivors: count 120 with 20 lost shows 100.
                        // Below 10 it shows ???.
                        winCount1.text = (troopInfo.troopCount - troopInfo.troopLost).ToString();
                    }
                    else
                    {
                        winCount1.text = @"???";
                    }

                    NGUITools.AddChildWithoutInstantiating(goTroopCard, goReportTroopInfo);
                    // Cells sit in slots of (cell width + 26) × x-scale, starting half a slot in
                    // from the card's left edge. For card width 600, cell width 74 and scale 1,
                    // the slot is 100 and the six px values are -250, -150, -50, 50, 150 and 250.
                    int px = -goTroopCard.GetComponent<UISprite>().width / 2 + (int)(((goReportTroopInfo.GetComponent<UISprite>().width + 26) * goReportTroopInfo.GetComponent<UISprite>().transform.localScale.x) / 2) + (int)((goReportTroopInfo.GetComponent<UISprite>().width + 26) * goReportTroopInfo.GetComponent<UISprite>().transform.localScale.x * (i % 6));

                    goReportTroopInfo.transform.localPosition = new Vector3(px, 0);
                    NGUITools.SetActive(goReportTroopInfo, true);

                    i++;
                }

                ControlCollection.getControlChildByName(goInstance3, "Title").GetComponent<UILabel>().text = TextConstants.TROOPS_COLON();
                // The troop total shows from level 6, so at levels 2–5 the cells appear but the
                // total and counts stay hidden.
                if (communicationCenterLevel >= 6)
                {
                    ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " " + allTroops;
                }
                else 
                {
                    ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " ???";
                }

                // Below level 10 the troop section ends with a MoreInfo block, since per-cell
                // counts are still hidden.
                if (communicationCenterLevel < 10)
                {
                    go3 = GameObject.Instantiate(winMoreInfo) as GameObject;
                    slider.addBlock(go3, "winMoreInfoTroops");
                }
            }


            go3 = GameObject.Instantiate(winSubTitle) as GameObject;
            goInstance3 = slider.addBlock(go3, "winSubTitle");
            ControlCollection.getControlChildByName(goInstance3, "Title").GetComponent<UILabel>().text = TextConstants.BUILDINGS();
            // From level 4 the total is the number of entries in buildingsInfo, each building
            // counted once.
            if (communicationCenterLevel >= 4)
            {
                ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " " + repBattle.scoutInfo.buildingsInfo.Count;
            }
            else
            {
                ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " ???";
            }
            // The building list shows from level 8. At 12 and above there is one cell per building
            // with its level. At levels 8–11 there is one cell per building type with how many of
            // that type there are.
            if (communicationCenterLevel >= 8)
            {
                if (communicationCenterLevel >= 12)
                {
                    GameObject goReportUnitBuildingCard = null;
                    int i = 0;
                    foreach (ReportScoutInfo.ScoutBuildingInfo buildingInfo in repBattle.scoutInfo.buildingsInfo)
                    {
                        // Each cell's name and image come from the building info for that exact
                        // type and level.
                        BuildingInfo a = CommonHelper.getBuildingInfoByLevelAndType(buildingInfo.buildingLevel, buildingInfo.buildingType);
                        if ((i % 6) == 0)
                        {
                            GameObject go = GameObject.Instantiate(winUnitBuildingCard) as GameObject;
                            goReportUnitBuildingCard = slider.addBlock(go, "winUnitBuildingCard");
                        }

                        GameObject go2 = GameObject.Instantiate(winUnitBuildingInfo) as GameObject;
                        UILabel winCount = ControlCollection.getControlChildByName(go2, "Count").GetComponent<UILabel>();
                        UILabel winName = ControlCollection.getControlChildByName(go2, "Name").GetComponent<UILabel>();
                        winName.text = CommonHelper.getShortString(a.buildingName, 11);
                        winCount.text = buildingInfo.buildingLevel.ToString() + " " + TextConstants.LEVEL();
                        ControlCollection.setControlImage(go2, a.buildingImageName);

                        NGUITools.AddChildWithoutInstantiating(goReportUnitBuildingCard, go2);
                        int px = -goReportUnitBuildingCard.GetComponent<UISprite>().width / 2 + (int)(((go2.GetComponent<UISprite>().width + 26) * go2.GetComponent<UISprite>().transform.localScale.x) / 2) + (int)((go2.GetComponent<UISprite>().width + 26) * go2.GetComponent<UISprite>().transform.localScale.x * (i % 6));

                        go2.transform.localPosition = new Vector3(px, 0);
                        NGUITools.SetActive(go2, true);

                        i++;
                    }
                }
                else
                {
                    // Counts buildings per type by removing the key and re-adding it with count +
                    // 1. Types [3, 3, 7] give {3: 2, 7: 1}, shown as two cells reading 2 and 1
                    // followed by SHT. Dictionary key order is not a documented order, so cell
                    // order may differ from report order.
                    Dictionary<int, int> buildings = new Dictionary<int, int>();
                    foreach (ReportScoutInfo.ScoutBuildingInfo buildingInfo in repBattle.scoutInfo.buildingsInfo)
                    {
                        if (buildings.ContainsKey(buildingInfo.buildingType))
                        {
                            int count = buildings[buildingInfo.buildingType];
                            buildings.Remove(buildingInfo.buildingType);
                            count++;
                            buildings.Add(buildingInfo.buildingType, count);
                        }
                        else
                        {
                            buildings.Add(buildingInfo.buildingType, 1);
                        }
                    }

                    GameObject goReportUnitBuildingCard = null;
                    int i = 0;
                    foreach (int buildingInfo in buildings.Keys)
                    {
                        // Lookup by type only, since grouping drops individual levels.
                        BuildingInfo a = CommonHelper.getBuildingInfoByType(buildingInfo);
                        if ((i % 6) == 0)
                        {
                            GameObject go = GameObject.Instantiate(winUnitBuildingCard) as GameObject;
                            goReportUnitBuildingCard = slider.addBlock(go, "winUnitBuildingCard");
                        }

                        GameObject go2 = GameObject.Instantiate(winUnitBuildingInfo) as GameObject;
                        UILabel winCount = ControlCollection.getControlChildByName(go2, "Count").GetComponent<UILabel>();
                        UILabel winName = ControlCollection.getControlChildByName(go2, "Name").GetComponent<UILabel>();
                        winName.text = CommonHelper.getShortString(a.buildingName, 11);
                        winCount.text = buildings[buildingInfo] + TextConstants.SHT();
                        ControlCollection.setControlImage(go2, a.buildingImageName);

                        NGUITools.AddChildWithoutInstantiating(goReportUnitBuildingCard, go2);
                        int px = -goReportUnitBuildingCard.GetComponent<UISprite>().width / 2 + (int)(((go2.GetComponent<UISprite>().width + 26) * go2.GetComponent<UISprite>().transform.localScale.x) / 2) + (int)((go2.GetComponent<UISprite>().width + 26) * go2.GetComponent<UISprite>().transform.localScale.x * (i % 6));

                        go2.transform.localPosition = new Vector3(px, 0);
                        NGUITools.SetActive(go2, true);

                        i++;
                    }
                }
            }

            // Below level 12 the building section ends with a MoreInfo block, covering both the
            // count-only and the grouped views.
            if (communicationCenterLevel < 12)
            {
                go3 = GameObject.Instantiate(winMoreInfo) as GameObject;
                slider.addBlock(go3, "winMoreInfoTroops");
            }

            go3 = GameObject.Instantiate(winSubTitle) as GameObject;
            goInstance3 = slider.addBlock(go3, "winSubTitle");
            ControlCollection.getControlChildByName(goInstance3, "Title").GetComponent<UILabel>().text = TextConstants.SCIENCES() + ":";
            // Sciences show from level 14, with their count and one cell each. Below 14 the total
            // reads ??? and a NotScout block is added instead.
            if (communicationCenterLevel >= 14)
            {
                ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " " + repBattle.scoutInfo.sciencesInfo.Count;

                GameObject goReportUnitBuildingCard = null;
                int i = 0;
                foreach (ReportScoutInfo.ScoutScienceInfo sinceInfo in repBattle.scoutInfo.sciencesInfo)
                {
                    if ((i % 6) == 0)
                    {
                        GameObject go = GameObject.Instantiate(winUnitBuildingCard) as GameObject;
                        goReportUnitBuildingCard = slider.addBlock(go, "winUnitBuildingCard");
                    }

                    GameObject go2 = GameObject.Instantiate(winUnitBuildingInfo) as GameObject;
                    UILabel winCount = ControlCollection.getControlChildByName(go2, "Count").GetComponent<UILabel>();
                    UILabel winName = ControlCollection.getControlChildByName(go2, "Name").GetComponent<UILabel>();
                    // Scans all known sciences for one matching both type and level. With no match
                    // the cell keeps its template name and image; with several matches the last
                    // one wins.
                    foreach (Science s in GameState.science.Values)
                    {
                        if ((s.type == sinceInfo.scienceType) && (s.level == sinceInfo.scienceLevel))
                        {
                            winName.text = CommonHelper.getShortString(s.name, 11);
                            // Sprite size is saved before and written back after setControlImage,
                            // so every cell keeps the template's size whatever image is assigned.
                            int width = go2.GetComponent<UISprite>().width;
                            int height = go2.GetComponent<UISprite>().height;
                            // Sciences with group_type 4 use image, and all others use imageBig.
                            if (s.group_type == 4)
                            {
                                ControlCollection.setControlImage(go2, s.image);
                            }
                            else
                            {
                                ControlCollection.setControlImage(go2, s.imageBig);
                            }
                            go2.GetComponent<UISprite>().width = width;
                            go2.GetComponent<UISprite>().height = height;
                        }
                    }

                    // Science levels show from level 18. At levels 14–17 names and images appear
                    // but counts read ???.
                    if ((communicationCenterLevel >= 18))
                    {
                        winCount.text = sinceInfo.scienceLevel.ToString() + TextConstants.LEVEL();
                    }
                    else 
                    {
                        winCount.text = @"???";
                    }
                
                    

                    NGUITools.AddChildWithoutInstantiating(goReportUnitBuildingCard, go2);
                    int px = -goReportUnitBuildingCard.GetComponent<UISprite>().width / 2 + (int)(((go2.GetComponent<UISprite>().width + 26) * go2.GetComponent<UISprite>().transform.localScale.x) / 2) + (int)((go2.GetComponent<UISprite>().width + 26) * go2.GetComponent<UISprite>().transform.localScale.x * (i % 6));

                    go2.transform.localPosition = new Vector3(px, 0);
                    NGUITools.SetActive(go2, true);

                    i++;
                }
            }
            else
            {
                ControlCollection.getControlChildByName(goInstance3, "Label2").GetComponent<UILabel>().text = TextConstants.TOTAL_COLON() + " ???";
                go3 = GameObject.Instantiate(winNotScout) as GameObject;
                slider.addBlock(go3, "winNotScout");
            }

            // Below level 18 the report ends with a MoreInfo block.
            if (communicationCenterLevel < 18)
            {
                go3 = GameObject.Instantiate(winMoreInfo) as GameObject;
                slider.addBlock(go3, "winMoreInfoTroops");
            }
            // Templates are deactivated only after all cloning in this call, so the originals do
            // not show beside their clones.
            NGUITools.SetActive(winWinTitle, false);
            NGUITools.SetActive(winAttack, false);
            NGUITools.SetActive(winDef, false);
            NGUITools.SetActive(winSubTitle, false);
            NGUITools.SetActive(winMoreInfo, false);
            NGUITools.SetActive(winResourceCard, false);
            NGUITools.SetActive(winUnitBuildingCard, false);
            NGUITools.SetActive(winUnitBuildingInfo, false);
            NGUITools.SetActive(winNotScout, false);

            // The scroll is reset after the rebuild, so the new content starts at its beginning.
            scrollView.ResetPosition();
        }
    }
}
