/*
 * Builds a scrollable local map for one campaign region by collecting the campaign points in that
 * region, adding enough background cards to hold them, and placing a cloned point card at each
 * point's coordinates. Each point card's look depends on how its id compares with the current
 * campaign point. The current point shows either action buttons (info, attack, and a skip button
 * or countdown for pvp points) or a battle countdown while an army is moving. Lower ids are marked
 * completed and higher ids locked, and unread reports add a win or loss mail icon. show(regionId)
 * stores the region before update rebuilds the map, then scrolls to the current point only when it
 * lies in that region.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
namespace feudals2
{
    public class CampaignLocalMapControl:Control
    {
        /// <summary>
        /// Used only to work out how many background cards createMap adds: each card counts for
        /// this many points.
        /// </summary>
        const int pointsOnCard = 8;
        /// <summary>
        /// Each background card is moved left by this many units after the slider has placed it.
        /// </summary>
        const int cardOffset = 40;
        const string lockImageLocked = "localmap_indicator_locked";
        const string lockImageCompleted = "localmap_indicator_completed";
        const string mailImageLose = "localmap_indicator_mail_blood";
        const string mailImageWin = "localmap_indicator_mail_victory_sign";
        UIScrollView scrollView;
        UIApexSlider slider;
        GameObject closeBtn,nextBtn;
        /// <summary>
        /// mapCard and pointCard are templates that get cloned with Instantiate; the templates
        /// themselves are never added to the slider.
        /// </summary>
        GameObject mapCard;
        GameObject pointCard;
        /// <summary>
        /// Set by show(int) and read by update and isCompleted, so calling update before show
        /// builds the map for region 0.
        /// </summary>
        int regionId;
        public CampaignLocalMapControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("CampaignLocalMap");
            GameObject scrollViewGo = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scrollViewGo.GetComponent<UIScrollView>();
            slider = scrollViewGo.GetComponent<UIApexSlider>();
            
            mapCard = getChildByName("MapCard");
            pointCard = getChildByName("PointCard");
            closeBtn = getChildByName("Close");
            nextBtn = getChildByName("Next");
            ControlCollection.setOnClick(closeBtn, new ICloseClick(this, false));
            // Next closes this window and opens the global campaign map; update shows it only for
            // a completed region.
            ControlCollection.setOnClick(nextBtn, new ICloseClick(this, new IOpenCampaignGlobalMapClick(null, 12), false));
        }
        public void show(int regionId)
        {
            show();
            // regionId must be assigned before update, because update rebuilds the map from it.
            this.regionId = regionId;
            update();
            if (GameState.currentCampaignPoint.region == regionId)
            {
                scrollToCurrentPoint();
            }
            else
            {
                scrollView.ResetPosition();
            }

        }
        void scrollToCurrentPoint()
        {
            CompanyPoint currentPoint = GameState.currentCampaignPoint;
            
            // Puts the current point in the middle of the panel: offset = half the panel width
            // minus pos_x. With a width of 800 and pos_x 300 the offset is 100, which is clamped
            // to 0. With pos_x 1000 it is -600. Points near the start therefore leave the map at
            // its start.
            int mapOffset = (int)scrollView.GetComponent<UIPanel>().width / 2;
            Vector3 scrollOffset = new Vector3(-currentPoint.pos_x + mapOffset, 0);
            if (scrollOffset.x > 0) scrollOffset = new Vector3(0, 0);
            slider.setSliderOffset(scrollOffset);
        }
        public override void hide()
        {
            base.hide();
            CommonHelper.hideWaitSpinnerWindow();
        }
        bool isCompleted()
        {
            // A region counts as completed once the current point belongs to a region with a
            // higher number.
            return GameState.currentCampaignPoint.region > regionId;
        }
        public override void update()
        {
            createMap(regionId);
            NGUITools.SetActive(nextBtn, isCompleted());
        }
        GameObject createPoint(CompanyPoint cp)
        {
            int currentPointId = GameState.currentCampaignPoint.id;
            GameObject go = (GameObject)GameObject.Instantiate(pointCard);
            GameObject icon = ControlCollection.getControlChildByName(go, "Icon");
            ControlCollection.setControlImage(icon, cp.image);
            GameObject constructorPanel = ControlCollection.getControlChildByName(go, "Constructor");
            GameObject lockImage = ControlCollection.getControlChildByName(go, "Lock");
            GameObject mailImage = ControlCollection.getControlChildByName(go, "Mail");
            GameObject completedImage = ControlCollection.getControlChildByName(go, "Passed");
            GameObject selectedImage = ControlCollection.getControlChildByName(go, "Selected");
            GameObject battlePanel = ControlCollection.getControlChildByName(go, "Battle");
            // Every overlay is hidden first, so each branch below only switches on what it needs.
            NGUITools.SetActive(constructorPanel, false);
            NGUITools.SetActive(lockImage, false);
            NGUITools.SetActive(mailImage, false);
            NGUITools.SetActive(completedImage, false);
            NGUITools.SetActive(selectedImage, false);
            NGUITools.SetActive(battlePanel, false);
            if (cp.id == currentPointId)
            {
                // -1 means no army movement was found; it picks the action branch below.
                Int64 timerMovement = -1;
                if (GameState.armyMovementCompany.Count > 0)
                {
                    // Takes the timer from the first army of the first campaign movement and
                    // converts moveFinish from milliseconds to seconds.
                    timerMovement = GameState.armyMovementCompany.Values.First()[0].moveFinish / 1000;
                }
                foreach (List<Army> list in GameState.armyMovement.Values)
                {
                    foreach (Army army in list)
                    {
                        // Otherwise it uses the first of the user's own armies with a nonzero
                        // companyPvp. The break leaves only the inner loop, but the timerMovement
                        // == -1 test stops any later match.
                        if (army.companyPvp != 0 && timerMovement == -1 && army.homeCityUserId == GameState.currentUser.id)
                        {
                            timerMovement = army.moveFinish / 1000;
                            if (army.destCityId != GameState.currentCity.id)
                            {
                                // When the army isn't heading to the current city, the travel time
                                // is added again. For example, a start of 1,000,000 ms and a
                                // finish of 1,060,000 ms give 1060 + 60 = 1120 s.
                                timerMovement += (army.moveFinish - army.moveStart) / 1000;
                            }
                            break;
                        }
                    }
                }
                // No movement is running, so the selected point offers info and attack actions.
                if (timerMovement == -1)
                {
                    NGUITools.SetActive(selectedImage, true);
                    NGUITools.SetActive(constructorPanel, true);
                    GameObject infoBtn = ControlCollection.getControlChildByName(constructorPanel, "Info");
                    GameObject attackBtn = ControlCollection.getControlChildByName(constructorPanel, "Attack");
                    ControlCollection.setOnClick(infoBtn, new IOpenCampaignPointInfoClick(GameState.currentCampaignPoint));
                    ControlCollection.setOnClick(attackBtn, new ICloseClick(this, new IOpenSendArmyUnitsClick(true,null,CampaignSendArmyBuffsControl.SEND_ARMY_ATTACK), false));

					CompanyPoint point = GameState.currentCampaignPoint;
                    GameObject skipBtn = ControlCollection.getControlChildByName(constructorPanel, "Skip");
                    GameObject timerPanel = ControlCollection.getControlChildByName(constructorPanel, "Timer");
                    UICountDown timer = ControlCollection.getControlChildByName(constructorPanel,"CountDown").GetComponent<UICountDown>();
					NGUITools.SetActive(skipBtn,false);
					NGUITools.SetActive(timerPanel,false);
					// Only for a pvp point that has already been attacked. The skip unlocks 86400
					// seconds (24 hours) after the first attack.
					if(point.isPvp==1 && point.firstAttackTime!=0)
					{
						Int64 ost = point.firstAttackTime+86400;
						// Once that moment has passed, skip is offered. Before that, a countdown
						// runs to it and is given this control to update when it finishes, so the
						// card is rebuilt with the skip button.
						if( ost < ServerTimer.CurrentServerTimeInSecond )
						{
							NGUITools.SetActive(skipBtn,true);
							ControlCollection.setOnClick(skipBtn,new ISkipCampaignPointClick());
						}
						else 
						{
							NGUITools.SetActive(timerPanel,true);
                            timer.time = ost - ServerTimer.CurrentServerTimeInSecond;
                            timer.updateControlWhenFinish = this;
                            timer.start();
						}
					}
                }
                else
                {
                    NGUITools.SetActive(selectedImage, true);
                    NGUITools.SetActive(battlePanel, true);
					UILabel pointName = ControlCollection.getControlChildByName(battlePanel, "PointName").GetComponent<UILabel>();
					UICountDown timer = ControlCollection.getControlChildByName(battlePanel, "Time").GetComponent<UICountDown>();
					pointName.text = GameState.currentCampaignPoint.name;
					// Counts down the seconds left until timerMovement, which was worked out
					// above.
					timer.time = timerMovement- ServerTimer.CurrentServerTimeInSecond;
					timer.start();
					CommonHelper.hideWaitSpinnerWindow();
                }
            }
            else
                if (cp.id > currentPointId)
            {
                // Points with a higher id than the current one are locked, and lower ids are shown
                // as completed.
                NGUITools.SetActive(lockImage, true);
                ControlCollection.setControlImage(lockImage, lockImageLocked);
            }
            else
            {
                NGUITools.SetActive(lockImage, true);
                ControlCollection.setControlImage(lockImage, lockImageCompleted);
                NGUITools.SetActive(completedImage, true);
            }
            // The report click handler is attached whenever a report exists, but the mail icon
            // appears only while the report is unread.
            if (GameState.currentUser.companyReports.ContainsKey(cp.id))
            {
                Report report = GameState.currentUser.companyReports[cp.id];
                if (report.unread)
                {
                    NGUITools.SetActive(mailImage, true);
                    if (report.winner)
                    {
                        ControlCollection.setControlImage(mailImage, mailImageWin);
                    }
                    else
                    {
                        ControlCollection.setControlImage(mailImage, mailImageLose);
                    }
                }
                ControlCollection.setOnClick(go, new IOpenCampaignReportClick(cp.id));
            }
            return go;
        }
        void createMap(int locationId)
        {
            // Rebuilds the whole map each time; the slider is cleared first, so repeated updates
            // don't stack duplicate blocks.
            List<CompanyPoint> points = new List<CompanyPoint>();
            foreach (CompanyPoint cp in GameState.companyPoints.Values)
            {
                if (cp.region == locationId)
                {
                    points.Add(cp);
                }
            }
            int pointsCount = points.Count;
            // Ceiling division: 17 points give 2 + 1 = 3 cards, 16 give 2, and 0 points give no
            // cards.
            int blocksCount = pointsCount / pointsOnCard + (pointsCount % pointsOnCard > 0 ? 1 : 0);
            slider.indent = 0;
            slider.clear();
            slider.init();
            Vector3 cardSize = mapCard.GetComponent<UISprite>().localSize;
            for (int i = 0; i < blocksCount; ++i)
            {
                GameObject go = (GameObject)GameObject.Instantiate(mapCard);
                NGUITools.SetActive(go, true);
                slider.addBlock(go, i.ToString());
                go.transform.localPosition = new Vector3(go.transform.localPosition.x - cardOffset, go.transform.localPosition.y);
            }
            foreach (CompanyPoint point in points)
            {
                GameObject go = createPoint(point);
                NGUITools.SetActive(go, true);
                slider.addBlock(go, "Point" + point.id);
                // The position is set after addBlock, replacing the slider's placement. The half
                // size subtracted here comes from the map card sprite, not from the point card.
                go.transform.localPosition = new Vector3(point.pos_x - cardSize.x / 2, point.pos_y - cardSize.y / 2);
            }

        }
    }
}
