/*
 * Drives the building information window: it shows a building's picture, name, level and
 * descriptions, and wires the buttons that build, upgrade, restore or speed up that building. The
 * constructor looks up every widget by name once. One show overload takes a placed building
 * (ObjectPosition) and the other takes a bare BuildingInfo for a building not yet placed; both
 * store their input in obj and buildInf before calling update. update rebuilds the whole view from
 * those two fields and GameState's current city and user, choosing among the upgrade, restriction,
 * queued, demolition, restore and maximum-level layouts. makeTabs runs only from the
 * placed-building show; it picks one of four headers and fills its tabs by building type, and hide
 * switches both footers off and rewinds the scroll view.
 */
namespace feudals2
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Apart from widget references, the state that changes between shows is obj, buildInf,
    /// resourceGrid and the header field chosen in show or makeTabs. update reads all of these, so
    /// they must be set before it runs.
    /// </summary>
    public class BuildingInfoControl : AnimatedControlWithHeader
    {
        private GameObject accelBtn;
        private GameObject buildingImage;
        private UILabel cost;
        /// <summary>
        /// Info for the level being displayed. For a placed building this is its current level; for
        /// the BuildingInfo overload it is the level on offer. While it is null, update returns at
        /// once and leaves every widget as it was.
        /// </summary>
        private BuildingInfo buildInf;
        private UILabel description;
        private UILabel description2;
        private UILabel descriptionNext;
        /// <summary>
        /// Footer position of the progress frame for the upgrade, restore and queued states.
        /// show(ObjectPosition) puts the frame back here, because update moves it to
        /// CENTER_PROGRESS_POSITION for a queued demolition and never moves it back itself.
        /// </summary>
        private static Vector3 NORMAL_PROGRESS_POSITION = new Vector3(-234f, 0f);
        /// <summary>
        /// The placed building being shown, also read through CuttentBuilding. A null value sends
        /// update into its new-building branch.
        /// </summary>
        public ObjectPosition obj;
        private GameObject faq;
        private GameObject forGoldButton;
        private GameObject forResButton;
        private GameObject footer;
        private GameObject footerProgress;
        private GameObject header1;
        private GameObject header2;
        private GameObject header3;
        private GameObject header4;
        private GameObject header4Respect;
        private UILabel level;
        private UILabel levelTextF;
        private UILabel levelTextFP;
        private GameObject lockImage;
        private GameObject progressFrame;
        /// <summary>
        /// Used only while a demolition of the shown building is queued; in that state the
        /// accelerate button beside the frame is hidden.
        /// </summary>
        private static Vector3 CENTER_PROGRESS_POSITION = new Vector3(0f, 0f);
        private GameObject progressTimeGo;
        private UICountDown progressTime;
        private UIProgress progress;
        private UILabel resHave;
        private UILabel resNeed;
        private GameObject resIcon;
        /// <summary>
        /// Cost grid created by ControlHelper for the next level or for a new building and parented
        /// to the footer. It is destroyed at the start of every update and again when restrictions
        /// replace the offer, so each update leaves at most one grid of its own under the footer.
        /// </summary>
        private GameObject resourceGrid;
        private GameObject restrictionPanel;
        private UILabel restrictionText;
        private UIScrollView scrollView;
        private UISprite scrollBG;
        private GameObject tab1;
        private GameObject tab1_3;
        private UILabel tab1Label;
        private UILabel tab1Label_3;
        private GameObject tab2;
        private GameObject tab2_3;
        private UILabel tab2Label;
        private UILabel tab2Label_3;
        private GameObject tab3_3;
        private UILabel tab3Label_3;
        private UILabel title;
        private UILabel title2;
        private UILabel title3;
        private UILabel title4;
        private UILabel title4Respect;
        /// <summary>
        /// Component on the accelerate button that receives alternate images, a finish click, a
        /// label and a switch time while an upgrade is running.
        /// </summary>
        private UIButtonUpdater updater;

        /// <summary>
        /// Resolves every widget once, by name, so the named objects and their components must
        /// already exist when this control is constructed. The headers come from
        /// ControlCollection's global name lookup; the other widgets are children of this control's
        /// cntrl object.
        /// </summary>
        public BuildingInfoControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("BuildingInfo");
            this.header1 = ControlCollection.getInstance().getNamedGO("Header1");
            this.title = ControlCollection.getControlChildByName(this.header1, "Title").GetComponent<UILabel>();
            this.header2 = ControlCollection.getInstance().getNamedGO("Header2");
            this.tab1 = ControlCollection.getControlChildByName(this.header2, "Tab1");
            this.tab2 = ControlCollection.getControlChildByName(this.header2, "Tab2");
            this.tab1Label = ControlCollection.getControlChildByName(this.header2, "Tab1Text").GetComponent<UILabel>();
            this.tab2Label = ControlCollection.getControlChildByName(this.header2, "Tab2Text").GetComponent<UILabel>();
            this.title2 = ControlCollection.getControlChildByName(this.header2, "Title").GetComponent<UILabel>();
            this.cost = getChildByName("Cost").GetComponent<UILabel>();
            this.header3 = ControlCollection.getInstance().getNamedGO("Header3");
            this.title3 = ControlCollection.getControlChildByName(this.header3, "Title").GetComponent<UILabel>();
            this.tab1_3 = ControlCollection.getControlChildByName(this.header3, "Tab1");
            this.tab2_3 = ControlCollection.getControlChildByName(this.header3, "Tab2");
            this.tab3_3 = ControlCollection.getControlChildByName(this.header3, "Tab3");
            this.tab1Label_3 = ControlCollection.getControlChildByName(this.header3, "Tab1Text").GetComponent<UILabel>();
            this.tab2Label_3 = ControlCollection.getControlChildByName(this.header3, "Tab2Text").GetComponent<UILabel>();
            this.tab3Label_3 = ControlCollection.getControlChildByName(this.header3, "Tab3Text").GetComponent<UILabel>();
            this.header4 = ControlCollection.getInstance().getNamedGO("Header4");
            this.title4 = ControlCollection.getControlChildByName(this.header4, "Title").GetComponent<UILabel>();
            this.header4Respect = ControlCollection.getInstance().getNamedGO("Header4Respect");
            this.title4Respect = ControlCollection.getControlChildByName(this.header4Respect, "Title").GetComponent<UILabel>();
            this.footer = ControlCollection.getControlChildByName(this.cntrl, "Footer");
            this.footerProgress = ControlCollection.getControlChildByName(this.cntrl, "FooterProgress");
            this.description = getChildByName("Description1").GetComponent<UILabel>();
            this.description2 = getChildByName("Description2").GetComponent<UILabel>();
            this.descriptionNext = getChildByName("DescriptionNext").GetComponent<UILabel>();
            this.level = getChildByName("Level").GetComponent<UILabel>();
            this.levelTextF = ControlCollection.getControlChildByName(this.footer, "LevelText").GetComponent<UILabel>();
            this.levelTextFP = ControlCollection.getControlChildByName(this.footerProgress, "LevelText").GetComponent<UILabel>();
            this.buildingImage = getChildByName("BuildingImage");
            this.faq = getChildByName("FAQ");
            this.lockImage = getChildByName("Lock");
            this.forResButton = getChildByName("ForResButton");
            this.forGoldButton = getChildByName("ForGoldButton");
            this.progressFrame = ControlCollection.getControlChildByName(this.footerProgress, "ProgressFrame");
            this.progressTimeGo = ControlCollection.getControlChildByName(this.footerProgress, "Time");
            this.progressTime = this.progressTimeGo.GetComponent<UICountDown>();
            this.progress = ControlCollection.getControlChildByName(this.footerProgress, "Progress").GetComponent<UIProgress>();
            this.accelBtn = ControlCollection.getControlChildByName(this.footerProgress, "Accelerate");
            this.updater = this.accelBtn.GetComponent<UIButtonUpdater>();
            this.restrictionPanel = getChildByName("RestrictionPanel");
            this.restrictionText = getChildByName("RestrictionText").GetComponent<UILabel>();
            this.scrollBG = getChildByName("ScrollBG").GetComponent<UISprite>();
            this.scrollView = ControlCollection.getControlChildByName(this.cntrl, "Scroll View").GetComponent<UIScrollView>();
            // Both footers are moved by the same vertical offset of the control, so they sit in
            // the same place and update can swap them with SetActive alone.
            CommonHelper.moveBottomScreen(this.footer, this.cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(this.footerProgress, this.cntrl.transform.localPosition.y);
            CommonHelper.aspectRatioResizePanel(this.scrollView.GetComponent<UIPanel>(), 2);
        }

        /// <summary>
        /// Returns obj as it is, so the value is null after the BuildingInfo overload of show.
        /// </summary>
        public ObjectPosition CuttentBuilding
        {
            get
            {
                return this.obj;
            }
        }
        /// <summary>
        /// Opens the window for a placed building. makeTabs runs before base.show because it
        /// chooses this.header and reads this.obj. The named windows below are hidden first, with
        /// hide(1) for two of them and hide(2) for the rest, so only this window is left open.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, ObjectPosition obj, int showType)
        {
            this.obj = obj;
            this.buildInf = obj.getBuildingInfo();
            // Must follow the assignment to obj, because most cases in makeTabs pass this.obj to
            // their clicks.
            this.makeTabs(obj.baseObject.type);
            ControlHelper.hideViewPort();
            ControlCollection.getInstance().getNamedControl("BuildingCategory").hide();
            AnimatedControlWithHeader controlWithHeader = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingAgregator");
            controlWithHeader.hide(1);
            AnimatedControlWithHeader header2 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("CityInfoCategory");
            header2.hide(1);
            AnimatedControlWithHeader header3 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("CastleRespect");
            header3.hide(2);
            AnimatedControlWithHeader header4 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("CastleRespectPremiumItems");
            header4.hide(2);
            AnimatedControlWithHeader header5 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("Rooms");
            header5.hide(2);
            AnimatedControlWithHeader header6 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("MarketMyLots");
            header6.hide(2);
            AnimatedControlWithHeader header7 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("Market");
            header7.hide(2);
            AnimatedControlWithHeader header8 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("MarketSend");
            header8.hide(2);
            AnimatedControlWithHeader header9 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("Resources");
            header9.hide(2);
            AnimatedControlWithHeader header10 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("UnitBuy");
            header10.hide(2);
            AnimatedControlWithHeader header11 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("UnitInfo");
            header11.hide(2);
            AnimatedControlWithHeader header12 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("UnitUpgrade");
            header12.hide(2);
            AnimatedControlWithHeader header13 = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("Hospital");
            header13.hide(2);
            base.show(myClick, parentClick, showType);
            // Back and close handling is bound on all five headers, because makeTabs may have
            // chosen any one of them.
            ControlHelper.selectBackCloseButton(this.header1, this);
            ControlHelper.selectBackCloseButton(this.header2, this);
            ControlHelper.selectBackCloseButton(this.header3, this);
            ControlHelper.selectBackCloseButton(this.header4, this);
            ControlHelper.selectBackCloseButton(this.header4Respect, this);

            // Resets the frame that a queued demolition may have centred during an earlier update
            // of another building.
            progressFrame.transform.localPosition = NORMAL_PROGRESS_POSITION;
            // Runs last so it sees the new obj, buildInf and header.
            this.update();
        }

        /// <summary>
        /// Opens the window for a building that is not placed yet. Clearing obj sends update into
        /// its new-building branch. makeTabs is not called here, so header1 is set directly and
        /// only header1 gets back/close handling. Unlike the other overload, the ShopWindow is
        /// hidden after base.show.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, BuildingInfo buildInf, int showType)
        {
            this.obj = null;
            this.buildInf = buildInf;
            base.show(myClick, parentClick, showType);

            AnimatedControlWithHeader controlWithHeader = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ShopWindow");
            controlWithHeader.hide(2);

            ControlHelper.selectBackCloseButton(this.header1, this);
            this.header = this.header1;
            this.update();
        }

        /// <summary>
        /// Declared with new, so it runs only when called through a BuildingInfoControl reference.
        /// A call through an AnimatedControlWithHeader reference reaches the base hide and leaves
        /// the footers and scroll position unchanged.
        /// </summary>
        public new void hide(int hideType)
        {
            base.hide(hideType);
            NGUITools.SetActive(this.footer, false);
            NGUITools.SetActive(this.footerProgress, false);
            // Rewinds the description scroll so the next show starts at the top.
            this.scrollView.ResetPosition();
        }

        /// <summary>
        /// Rebuilds the view from buildInf and obj. With obj set, it chooses among a next-level
        /// upgrade, a restore after destruction (bParams.isDestroy) and the maximum level, and then
        /// a final block picks the footer, which a queued demolition overrides. With obj null, it
        /// shows either the offer to build buildInf or the list of restrictions that block it.
        /// </summary>
        public override void update()
        {
            if (this.buildInf == null)
            {
                return;
            }
            // Default footer state. The later branches and the final block switch between footer
            // and footerProgress.
            NGUITools.SetActive(this.footer, true);
            NGUITools.SetActive(this.footerProgress, false);
            ControlCollection.setControlImage(this.buildingImage, this.buildInf.buildingImageNameBig);
            // The FAQ click is rebuilt on each update so it refers to the building type currently
            // shown.
            ControlCollection.setOnClick(this.faq, new IOpenFAQClick(1, this.buildInf.buildingType));
            this.title.text = this.buildInf.buildingName;
            this.title2.text = this.buildInf.buildingName;
            this.title3.text = this.buildInf.buildingName;
            this.title4.text = this.buildInf.buildingName;
            this.title4Respect.text = this.buildInf.buildingName;
            // Unity destroys the old grid at the end of the frame, so a new one can be created
            // below in the same update.
            UnityEngine.Object.Destroy(this.resourceGrid);
            if (this.obj != null)
            {
                // The name is joined into the format string itself, and buildInf.level fills the
                // TH_LEVEL_2 placeholder.
                this.level.text = string.Format("" + this.buildInf.buildingName + "\n" + TextConstants.TH_LEVEL_2(), this.buildInf.level);
                // Finds the first upgrade-queue entry whose locationId matches this building's
                // location. element stays null when the building is not queued.
                City.BuildingQueueElement element = null;
                int locationId = CommonHelper.getBuildingLocationId(this.obj);
                foreach (City.BuildingQueueElement element2 in GameState.currentCity.buildingQueue)
                {
                    if (element2.locationId == locationId)
                    {
                        element = element2;
                        break;
                    }
                }
                // Demolition entries are matched by building id rather than by location; the first
                // match wins.
                City.BuildingQueueElement destroyQueueElement = null;
                foreach (City.BuildingQueueElement element4 in GameState.currentCity.buildingDestroyQueue)
                {
                    if (element4.buildingId == this.obj.id)
                    {
                        destroyQueueElement = element4;
                        break;
                    }
                }
                // Splits the view into not yet at the last level (upgrade or restore) and the
                // maximum level.
                if (!this.buildInf.isLastLevel())
                {
                    // Not destroyed, so the upgrade to level + 1 is offered.
                    if (!this.obj.bParams.isDestroy)
                    {
                        NGUITools.SetActive(this.footer, true);
                        // Info for the next level; its costs, time, level number and description
                        // drive the rest of this branch.
                        BuildingInfo buildingInfo = this.obj.getBuildingInfo(this.buildInf.level + 1);
                        NGUITools.SetActive(this.forResButton, true);
                        // Type 33, the same value that makeTabs matches as 0x21, gets no gold
                        // button.
                        if (this.buildInf.buildingType == 33)
                        {
                            NGUITools.SetActive(this.forGoldButton, false);
                        }
                        else
                        {
                            NGUITools.SetActive(this.forGoldButton, true);
                        }
                        NGUITools.SetActive(this.restrictionPanel, false);
                        NGUITools.SetActive(this.lockImage, false);
                        ControlCollection.setLockControlGray(this.buildingImage, false);
                        this.levelTextF.text = string.Format(TextConstants.BUILDING_NEXT_LEVEL(), buildingInfo.level);
                        // The grid lists the next level's costs at a fixed offset inside the
                        // footer.
                        this.resourceGrid = ControlHelper.createResourceGridForBuilding(buildingInfo);
                        NGUITools.AddChildWithoutInstantiating(this.footer, this.resourceGrid);
                        this.resourceGrid.transform.localPosition = new Vector3(-230f, -15f);
                        // Dragging the background scrolls the description only in this branch; the
                        // maximum-level and new-building layouts turn this off.
                        this.scrollBG.GetComponent<UIDragScrollView>().enabled = true;
                        // Builds three bullet paragraphs: the brief description, the current level
                        // and the next level. For example, a level-3 building shows (3) with its
                        // own full description and (4) with the next level's.
                        this.description.text = "• " + this.buildInf.buildingBriefDescription + "\n\n• "
                            + TextConstants.CURRENT_LEVEL() + " (" + this.buildInf.level + "): "
                            + this.buildInf.buildingFullDescription + "\n\n• "
                            + TextConstants.NEXT_LEVEL() + " (" + buildingInfo.level + "): "
                            + buildingInfo.buildingFullDescription;

                        // Packs a position into one int as x*10000 + y; for example, (12, 7) gives
                        // 120007. Type 7 uses the fixed CommonConstants.WALL_TILE_POSITION instead
                        // of the object's own position. Two positions give distinct values only
                        // while y stays below 10000.
                        int typePosition = 0;
                        if (this.obj.baseObject.type == 7)
                        {
                            typePosition = (int) (CommonConstants.WALL_TILE_POSITION.x * 10000f + CommonConstants.WALL_TILE_POSITION.y);
                        }
                        else
                        {
                            typePosition = (int) (this.obj.position.x * 10000f + this.obj.position.y);
                        }

                        // Restrictions are checked against the next level, fetched with the same
                        // call that produced buildingInfo.
                        BuildingInfo forCheckRestrictionInfo = this.obj.getBuildingInfo(this.buildInf.level + 1);
                        List<BuildingInfo.BuildingRestriction> restrictionsList = CommonHelper.checkBuildingRestrictions(forCheckRestrictionInfo);

                        // Restrictions take the place of the upgrade offer unless a demolition of
                        // this building is queued. In that case the checks are skipped and the
                        // demolition block near the end of update decides the footer.
                        if ((restrictionsList != null)&&restrictionsList.Count > 0 &&( destroyQueueElement==null))
                        {
                            List<string> restrictionsStr = new List<string>();
                            foreach (BuildingInfo.BuildingRestriction restriction in restrictionsList)
                            {
                                // Only type 1, a required building, and type 5, a required
                                // science, add text; restrictions of any other type are passed
                                // over.
                                switch (restriction.restrictionType.Id())
                                {
                                    case 1:
                                    {
                                        BuildingInfo parentBuildInfo = CommonHelper.getBuildingInfoByLevelAndType(restriction.level, restriction.type);
                                        BuildingInfo parentBuildInfo2 = CommonHelper.getBuildingInfoByLevelAndType(restriction.level2, restriction.type2);

                                        // Lists the second alternative when the first has no info,
                                        // or when this city is the user's capital and the second
                                        // exists. Otherwise the first is listed. In the capital
                                        // with both present, parentBuildInfo2 is shown.
                                        if ((parentBuildInfo == null) || ((GameState.currentCity.id == GameState.currentUser.capitalId) && (parentBuildInfo2 != null)))
                                        {
                                            restrictionsStr.Add(parentBuildInfo2.buildingName + " " + string.Format(TextConstants.TH_LEVEL(), parentBuildInfo2.level.ToString()));
                                        }
                                        else
                                        {
                                            restrictionsStr.Add(parentBuildInfo.buildingName + " " + string.Format(TextConstants.TH_LEVEL(), parentBuildInfo.level.ToString()));
                                        }
                                    }
                                    break;

                                    case 5:
                                    {
                                        Science scienceInfo = Science.getScienceByLevelAndType(restriction.level, restriction.type);
                                        restrictionsStr.Add(scienceInfo.name + " " + string.Format(TextConstants.TH_LEVEL(), scienceInfo.level.ToString()));
                                    }
                                    break;
                                }
                            }

                            // With at least one line, both buttons and the cost grid are removed,
                            // and the panel lists one restriction per line below the
                            // RESTRICTION_TEXT heading.
                            if (restrictionsStr.Count > 0)
                            {
                                NGUITools.SetActive(this.restrictionPanel, true);
                                NGUITools.SetActive(this.forGoldButton, false);
                                NGUITools.SetActive(this.forResButton, false);
                                UnityEngine.Object.Destroy(this.resourceGrid);
                                string restrictionsText = TextConstants.RESTRICTION_TEXT();
                                for (int i = 0; i < restrictionsStr.Count; i++)
                                {
                                    restrictionsText += "\n" + restrictionsStr[i];
                                }
                                this.restrictionText.text = restrictionsText;
                            }

                            // Returns even when no line was produced. The click wiring, the queue
                            // check and the final footer switching are then skipped, and the
                            // footer keeps the state set above.
                            return;
                        }

                        string time = CommonHelper.getOutputDuration(buildingInfo.getBuildingTime(GameState.currentCity.productivity[CommonConstants.productivityType[5]]));
                        // The gold price is the next level's Cost entry under the key
                        // CommonConstants.items[2001]. It fills the cost label and feeds every
                        // money check below.
                        int num2 = buildingInfo.Cost[CommonConstants.items[2001]];
                        cost.text = num2.ToString();
                        AssistantSmallControl controlWithHeader = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                        // click and click2 are fallback dialogs. The first points to the premium
                        // screen when resources are short; the second offers the bank or close
                        // when the gold price cannot be paid.
                        IClick click = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10));
                        IClick click2 = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(controlWithHeader, false));
                        // An empty queue allows a direct upgrade. Otherwise every path first shows
                        // a dialog that asks the user to pay for an extra queue slot.
                        if (GameState.currentCity.buildingQueue.Count == 0)
                        {
                            IClick click3 = new IUpgradeBuildingClick(this, this.obj, GameState.currentCity.id, buildingInfo.buildingId, typePosition, this.forResButton);
                            IClick click4 = new IUpgradeBuildingClick(this, this.obj, GameState.currentCity.id, buildingInfo.buildingId, typePosition, true, this.forGoldButton);
                            // Affordability is checked now, while the view is built, not when the
                            // button is pressed. A change of money or resources shows only after
                            // the next update.
                            if (GameState.currentUser.moneyEnough(num2))
                            {
                                ControlCollection.setOnClick(this.forGoldButton, click4);
                            }
                            else
                            {
                                ControlCollection.setOnClick(this.forGoldButton, click2);
                            }
                            if (GameState.currentCity.resourceEnough(buildingInfo))
                            {
                                ControlCollection.setOnClick(this.forResButton, click3);
                            }
                            else
                            {
                                ControlCollection.setOnClick(this.forResButton, click);
                            }
                        }
                        else
                        {
                            // The slot price grows with the queue length: with 2 entries and
                            // addQueueFactor 10 it is 20.
                            int num3 = GameState.currentCity.buildingQueue.Count * GameState.addQueueFactor;
                            string s = string.Format(TextConstants.EXTEND_QUEUE_FOR_MONEY(), num3);
                            IClick click5 = null;
                            IClick click6 = new IUpgradeBuildingClick(this, this.obj, GameState.currentCity.id, buildingInfo.buildingId, typePosition, true, true, this.forGoldButton);
                            // The gold path must cover both the building price and the slot price,
                            // for example 50 + 20 = 70.
                            if (GameState.currentUser.moneyEnough(num2 + num3))
                            {
                                // Choosing ADD closes the assistant window and runs click6, the
                                // gold upgrade with both flags true; CLOSE only closes the window.
                                ControlCollection.setOnClick(this.forGoldButton, new IOpenAssistantSmallClick(s, TextConstants.ADD(), TextConstants.CLOSE(), new ICloseClick(controlWithHeader, click6), new ICloseClick(controlWithHeader, false), greenRed: true));
                            }
                            else
                            {
                                ControlCollection.setOnClick(this.forGoldButton, click2);
                            }
                            // The resource path needs enough resources and, separately, enough
                            // money for the slot alone. If the slot cannot be paid, the dialog
                            // points to the bank.
                            if (GameState.currentCity.resourceEnough(buildingInfo))
                            {
                                if (GameState.currentUser.moneyEnough(num3))
                                {
                                    click5 = new IUpgradeBuildingClick(this, this.obj, GameState.currentCity.id, buildingInfo.buildingId, typePosition, false, true, this.forResButton);
                                    ControlCollection.setOnClick(this.forResButton, new IOpenAssistantSmallClick(s, TextConstants.ADD(), TextConstants.CLOSE(), new ICloseClick(controlWithHeader, click5), new ICloseClick(controlWithHeader, false), greenRed: true));
                                }
                                else
                                {
                                    click5 = new IOpenAssistantSmallClick(s + " " + TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(controlWithHeader, false));
                                    ControlCollection.setOnClick(this.forResButton, click5);
                                }
                            }
                            else
                            {
                                ControlCollection.setOnClick(this.forResButton, click);
                            }
                        }
                        // flag is true only when a queue slot is free and the building's state is
                        // 0. Otherwise the in-progress footer text is set, and a matching queue
                        // entry switches on the progress layout.
                        bool flag = GameState.currentCity.buildingQueue.Count < GameState.currentUser.queueLength;
                        if (flag)
                        {
                            flag = this.obj.state == 0;
                        }
                        if (!flag)
                        {
                            this.levelTextFP.text = string.Format(TextConstants.UPGRADE_TO() + " " + TextConstants.TH_LEVEL(), buildingInfo.level);
                            if (element != null)
                            {
                                NGUITools.SetActive(this.footer, false);
                                NGUITools.SetActive(this.footerProgress, true);
                                // When less than 1000 queue-time units remain,
                                // ControlHelper.showNormalState is called before the timers are
                                // restarted.
                                if ((element.finishTime - ServerTimer.getCurrentServerTime()) < 1000L)
                                {
                                    ControlHelper.showNormalState();
                                }
                                // A startTime of 0 marks an entry that is still waiting. The
                                // accelerate button is shown inactive with no click, and the time
                                // label shows the in-queue text instead of a countdown.
                                if (element.startTime == 0L)
                                {
                                    NGUITools.SetActive(this.accelBtn, true);
                                    ControlCollection.setControlImage(this.accelBtn, "button_inactive");
                                    ControlCollection.setButtonImages(this.accelBtn, "button_inactive", "button_inactive", "button_inactive", "button_inactive");
                                    ControlCollection.getControlChildByName(this.accelBtn, "Label").GetComponent<UILabel>().text = TextConstants.BUILDING_IN_QUEUE();
                                    ControlCollection.setOnClick(this.accelBtn, null);
                                    this.progressTimeGo.GetComponent<UILabel>().text = TextConstants.BUILDING_IN_QUEUE();
                                }
                                else
                                {
                                    // Queue times are divided by 1000 to give the seconds that the
                                    // progress bar and countdown use. The cast applies to the
                                    // difference before the division. For example, start 1000000,
                                    // finish 1060000 and now 1030000 give full 60, passed 30 and a
                                    // 30-second countdown.
                                    this.progress.full = (int) (element.finishTime - element.startTime) / 1000;
                                    this.progress.passed = (int) (ServerTimer.getCurrentServerTime() - element.startTime) / 1000;
                                    this.progressTime.time = this.progress.full - this.progress.passed;
                                    this.progressTime.start();
                                    this.progress.start();
                                    ControlCollection.setControlImage(this.accelBtn, "button_green");
                                    NGUITools.SetActive(this.accelBtn, true);
                                    UILabel component = ControlCollection.getControlChildByName(this.accelBtn, "Label").GetComponent<UILabel>();
                                    component.text = TextConstants.ACCELERATE();
                                    ControlCollection.setButtonImages(this.accelBtn, "button_green", "button_green", "button_green_pressed", "button_green");
                                    ControlCollection.setOnClick(this.accelBtn, new IOpenAccelerateWindowClick(myClick, 1, element.locationId));
                                    // The updater receives the violet images, the FREE text, an
                                    // IFinishBuildingClick for this queue id and the switch time
                                    // finishTime/1000 - 180, which is 180 seconds before the end.
                                    this.updater.setParams(this.accelBtn, "button_violet", "button_violet_pressed", new IFinishBuildingClick(element.queueId), component, TextConstants.FREE(), element.finishTime / 1000L - 180L);
                                }
                            }
                            else
                            {
                                NGUITools.SetActive(this.footer, true);
                                NGUITools.SetActive(this.footerProgress, false);
                            }
                        }
                    }
                    else
                    {
                        // Destroyed building: there are no buy buttons, only the restore progress
                        // and an IOpenAccelerateWindowClick with 7 and this building's id.
                        NGUITools.SetActive(this.forResButton, false);
                        NGUITools.SetActive(this.forGoldButton, false);
                        NGUITools.SetActive(this.footerProgress, true);
                        NGUITools.SetActive(this.accelBtn, true);
                        ControlCollection.setOnClick(this.accelBtn, new IOpenAccelerateWindowClick(myClick, 7, this.obj.id));
                        // Restore times are already in seconds. For example, timeDestroy 100,
                        // timeToRestore 600 and now 400 give full 500, passed 300 and 200 seconds
                        // left.
                        this.progress.full = this.obj.bParams.timeToRestore - this.obj.bParams.timeDestroy;
                        this.progress.passed = ServerTimer.CurrentServerTimeInSecond - this.obj.bParams.timeDestroy;
                        this.progress.start();
                        this.progressTime.time = this.progress.full - this.progress.passed;
                        this.progressTime.start();
                        this.description.text = this.buildInf.buildingFullDescription;
                        this.description2.text = this.buildInf.buildingBriefDescription;
                        this.levelTextFP.text = TextConstants.BUILDING_DESTROY();
                    }
                }
                else
                {
                    // Maximum level: nothing can be bought, so the footer shows the max-level text
                    // and background dragging is off.
                    NGUITools.SetActive(this.forResButton, false);
                    NGUITools.SetActive(this.forGoldButton, false);
                    NGUITools.SetActive(this.footer, true);
                    this.description.text = this.buildInf.buildingFullDescription;
                    this.description2.text = this.buildInf.buildingBriefDescription;
                    this.levelTextF.text = TextConstants.BUILDING_MAX_LEVEL();
                    this.scrollBG.GetComponent<UIDragScrollView>().enabled = false;
                }
                // Runs after the branches above (unless the restriction return was taken) and
                // overrides their footer choice. A queued demolition shows the progress footer
                // centred, without the accelerate button.
                if (destroyQueueElement != null)
                {
                    this.levelTextFP.text = TextConstants.BUILDING_DESTROING();
                    NGUITools.SetActive(this.accelBtn, true);
                    NGUITools.SetActive(this.footer, false);
                    NGUITools.SetActive(this.footerProgress, true);
                    NGUITools.SetActive(this.accelBtn, false);
                    // Centred because the accelerate button next to it is hidden;
                    // show(ObjectPosition) moves the frame back.
                    progressFrame.transform.localPosition = CENTER_PROGRESS_POSITION;
                    if ((destroyQueueElement.finishTime - ServerTimer.getCurrentServerTime()) < 1000L)
                    {
                        ControlHelper.showNormalState();
                    }

                    // Same millisecond-to-second conversion as for a running upgrade.
                    this.progress.full = (int) (destroyQueueElement.finishTime - destroyQueueElement.startTime) / 1000;
                    this.progress.passed = (int) (ServerTimer.getCurrentServerTime() - destroyQueueElement.startTime) / 1000;
                    this.progressTime.time = this.progress.full - this.progress.passed;
                    this.progressTime.start();
                    this.progress.start();
                }
                else if ((element != null) || this.obj.bParams.isDestroy)
                {
                    // A queued upgrade, or a destroyed building being restored, keeps the progress
                    // footer.
                    NGUITools.SetActive(this.footer, false);
                    NGUITools.SetActive(this.footerProgress, true);
                }
                else
                {
                    // Otherwise the plain footer with the buy buttons is shown, which also undoes
                    // the progress footer set for an occupied queue with no entry for this
                    // building.
                    NGUITools.SetActive(this.footer, true);
                    NGUITools.SetActive(this.footerProgress, false);
                }
            }
            else
            {
                // New building: restrictions are checked for buildInf itself, the level that would
                // be built.
                List<BuildingInfo.BuildingRestriction> restrictionsList = CommonHelper.checkBuildingRestrictions(buildInf);

                // No restriction, so the buttons are wired as for upgrades, but with
                // IGetBuildingClick. The second argument is 3 and the third selects gold.
                if ((restrictionsList == null) || (restrictionsList.Count == 0))
                {
                    NGUITools.SetActive(this.forResButton, true);
                    NGUITools.SetActive(this.forGoldButton, true);
                    NGUITools.SetActive(this.restrictionPanel, false);
                    NGUITools.SetActive(this.lockImage, false);
                    ControlCollection.setLockControlGray(this.buildingImage, false);

                    resourceGrid = ControlHelper.createResourceGridForBuilding(buildInf);
                    NGUITools.AddChildWithoutInstantiating(this.footer, this.resourceGrid);
                    resourceGrid.transform.localPosition = new Vector3(-230f, -15f);

                    // The gold price comes from the same Cost key as in the upgrade path.
                    int num3 = this.buildInf.Cost[CommonConstants.items[2001]];
                    this.cost.text = num3.ToString();

                    IClick click = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10));
                    AssistantSmallControl controlWithHeader = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                    IClick click2 = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(controlWithHeader, false));
                    // Same queue rule as for upgrades: an empty queue builds directly, and
                    // otherwise each button first offers a paid extra slot.
                    if (GameState.currentCity.buildingQueue.Count == 0)
                    {
                        IClick click3 = new IGetBuildingClick(this.buildInf, 3, false);
                        IClick click4 = new IGetBuildingClick(this.buildInf, 3, true);
                        if (GameState.currentUser.moneyEnough(num3))
                        {
                            ControlCollection.setOnClick(this.forGoldButton, click4);
                        }
                        else
                        {
                            ControlCollection.setOnClick(this.forGoldButton, click2);
                        }
                        if (GameState.currentCity.resourceEnough(this.buildInf))
                        {
                            ControlCollection.setOnClick(this.forResButton, click3);
                        }
                        else
                        {
                            ControlCollection.setOnClick(this.forResButton, click);
                        }
                    }
                    else
                    {
                        // okBtn and click6 add a fourth argument, true, which click3 and click4 do
                        // not pass when the queue is empty.
                        IClick okBtn = new IGetBuildingClick(this.buildInf, 3, false, true);
                        IClick click6 = new IGetBuildingClick(this.buildInf, 3, true, true);
                        // The slot price is the queue length times addQueueFactor, as in the
                        // upgrade path.
                        int num4 = GameState.currentCity.buildingQueue.Count * GameState.addQueueFactor;
                        string str2 = string.Format(TextConstants.EXTEND_QUEUE_FOR_MONEY(), num4);
                        if (GameState.currentCity.resourceEnough(this.buildInf))
                        {
                            if (GameState.currentUser.moneyEnough(num4))
                            {
                                ControlCollection.setOnClick(this.forResButton, new IOpenAssistantSmallClick(str2, TextConstants.ADD(), TextConstants.CLOSE(), new ICloseClick(controlWithHeader, okBtn), new ICloseClick(controlWithHeader), greenRed: true));
                            }
                            else
                            {
                                ControlCollection.setOnClick(this.forResButton, new IOpenAssistantSmallClick(str2 + " " + TextConstants.NOT_ENOUGH_CRYSTALS(), TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(controlWithHeader, false)));
                            }
                        }
                        else
                        {
                            ControlCollection.setOnClick(this.forResButton, click);
                        }
                        // A gold build with a non-empty queue needs the price plus the slot price.
                        if (GameState.currentUser.moneyEnough(num3 + num4))
                        {
                            ControlCollection.setOnClick(this.forGoldButton, new IOpenAssistantSmallClick(str2, TextConstants.ADD(), TextConstants.CLOSE(), new ICloseClick(controlWithHeader, click6), new ICloseClick(controlWithHeader), greenRed: true));
                        }
                        else
                        {
                            ControlCollection.setOnClick(this.forGoldButton, click2);
                        }
                    }
                }
                else
                {
                    // Restricted: both buttons are hidden, the lock is shown, the picture is
                    // greyed and each restriction is appended to the panel text.
                    NGUITools.SetActive(this.restrictionPanel, true);
                    NGUITools.SetActive(this.forResButton, false);
                    NGUITools.SetActive(this.forGoldButton, false);
                    NGUITools.SetActive(this.lockImage, true);
                    ControlCollection.setLockControlGray(this.buildingImage, true);

                    string restrictions = string.Empty;

                    foreach (BuildingInfo.BuildingRestriction restriction in restrictionsList)
                    {
                        switch (restriction.restrictionType.Id())
                        {
                            case 1:
                            {
                                BuildingInfo parentBuildInfo = CommonHelper.getBuildingInfoByLevelAndType(restriction.level, restriction.type);
                                BuildingInfo parentBuildInfo2 = CommonHelper.getBuildingInfoByLevelAndType(restriction.level2, restriction.type2);

                                // Uses the same choice of alternative as the upgrade path. Here
                                // the chosen info replaces parentBuildInfo before a single shared
                                // append.
                                if ((parentBuildInfo == null) || ((GameState.currentCity.id == GameState.currentUser.capitalId) && (parentBuildInfo2 != null)))
                                {
                                    parentBuildInfo = parentBuildInfo2;
                                }
                                
                                // Each entry adds its heading, a line break and the name with its
                                // level.
                                restrictions += TextConstants.BUILDING_NEEDED() + "\n" + parentBuildInfo.buildingName + " " + string.Format(TextConstants.TH_LEVEL(), parentBuildInfo.level.ToString());
                            }
                            break;

                            case 5:
                            {
                                Science scienceInfo = Science.getScienceByLevelAndType(restriction.level, restriction.type);
                                restrictions += TextConstants.SCIENCE_NEEDED() + "\n" + scienceInfo.name + " " + string.Format(TextConstants.TH_LEVEL(), scienceInfo.level.ToString());
                            }
                            break;
                        }
                    }

                    this.restrictionText.text = restrictions;
                }

                // Shared by both new-building cases: the brief description only, the bare name,
                // the BUILD footer text and no background drag.
                this.description.text = this.buildInf.buildingBriefDescription;
                this.level.text = "" + this.buildInf.buildingName + "";
                this.levelTextF.text = TextConstants.BUILD();
                this.scrollBG.GetComponent<UIDragScrollView>().enabled = false;
            }
        }

        /// <summary>
        /// Chooses this.header by building type and fills that header's tabs. Every listed case
        /// puts the info view on the first tab, and all of them except type 7 call selectHeader
        /// with 1. Unlisted types use header1 and set no tabs. tab1's UITumbler receives OnClick
        /// before any case runs, including the default.
        /// </summary>
        private void makeTabs(int buildingType)
        {
            this.tab1.GetComponent<UITumbler>().OnClick();
            switch (buildingType)
            {
                // 0x13 (19): the respect header has four tabs with a null click on the info tab.
                // The respect button is hidden, the crystal is shown, and the user's current
                // respect count is written into the header.
                case 0x13:
                {
                    this.header = this.header4Respect;
                    GameObject respectBtn = ControlCollection.getControlChildByName(this.header4Respect, "RespectBtn");
                    GameObject crystalBtn = ControlCollection.getControlChildByName(this.header4Respect, "Crystal");
                    NGUITools.SetActive(respectBtn, false);
                    NGUITools.SetActive(crystalBtn, true);
                    string[] titles = new string[] { TextConstants.INFO(), TextConstants.ROOMS(), TextConstants.RESPECT_EARN(), TextConstants.RESPECT_SPEND() };
                    IClick[] clicks = new IClick[] { null, new IOpenCityRoomClick(parentClick, 11), new IOpenCastleRespectContractsClick(parentClick, 11), new IOpenCastleRespectPremiumItemsClick(parentClick, 11) };
                    ControlHelper.selectHeader(this.header4Respect, 1);
                    ControlHelper.setHeader(this.header4Respect, this.obj.baseObject.buildingName, titles, clicks);
                    UILabel labelRespectCount = ControlCollection.getControlChildByName(this.header4Respect, "RespectText").GetComponent<UILabel>();
                    labelRespectCount.text = GameState.currentUser.respect.ToString();
                    break;
                }
                // 0x20 (32): two tabs, info and wounded. The wounded click receives this control
                // and its cntrl.
                case 0x20:
                    this.header = this.header2;
                    string[] strArray2 = new string[] { TextConstants.INFO(), TextConstants.WOUNDED() };
                    IClick[] clickArray2 = new IClick[] { null, new IOpenHospitalClick(parentClick, this.cntrl, this, 11) };
                    ControlHelper.setHeader(this.header2, string.Empty, strArray2, clickArray2);
                    ControlHelper.selectHeader(this.header2, 1);
                    return;

                // 7: wires header2's Tab1 and Tab2 directly. Unlike the other header2 cases, it
                // does not call selectHeader.
                case 7:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    ControlCollection.setOnClick(this.tab2, new IOpenTroopBuyWindowClick(parentClick, 2, 3, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    this.tab2Label.text = TextConstants.TRAPS();
                    return;

                // 0x21 (33): the altar tab opens only at city level 5 or above; below that it
                // shows a notice. The level is checked when makeTabs runs, so a later level change
                // takes effect only after the next show.
                case 0x21:
                    this.header = this.header2;
                    this.tab2Label.text = TextConstants.ALTAR();
                    if ((this.obj.getBuildingInfo().buildingType == 0x21) && (GameState.currentCity.cityLevel < 5))
                    {
                        AssistantSmallControl controlWithHeader = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                        ControlCollection.setOnClick(this.tab2, new IOpenAssistantSmallClick(TextConstants.NEED_CASTLE5_FOR_ALTAR(), TextConstants.OK(), new ICloseClick(controlWithHeader, false)));
                    }
                    else
                    {
                        ControlCollection.setOnClick(this.tab2, new IOpenAltarClick(parentClick));
                    }
                    this.tab1Label.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header2, 1);
                    return;

                // 11: header4 with info, buy, sell and my-lots tabs.
                case 11:
                    this.header = this.header4;
                    string[] strArray3 = new string[] { TextConstants.INFO(), TextConstants.BUY(), TextConstants.SELL(), TextConstants.MY_LOTS() };
                    IClick[] clickArray3 = new IClick[] { null, new IOpenMarketClick(11), new IOpenMarketSellClick(parentClick, 11), new IOpenMarketMyLotsClick(parentClick, 11) };
                    ControlHelper.selectHeader(this.header4, 1);
                    ControlHelper.setHeader(this.header4, string.Empty, strArray3, clickArray3);
                    return;

                // 0x1a (26) and 6 set up the same info and resources tabs.
                case 0x1a:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    ControlCollection.setOnClick(this.tab2, new IOpenResourcesClick(this.obj, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    this.tab2Label.text = TextConstants.RESOURCES();
                    ControlHelper.selectHeader(this.header2, 1);
                    return;

                case 6:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    ControlCollection.setOnClick(this.tab2, new IOpenResourcesClick(this.obj, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    this.tab2Label.text = TextConstants.RESOURCES();
                    ControlHelper.selectHeader(this.header2, 1);
                    return;

                // 0x1b (27): the second tab opens troop upgrade.
                case 0x1b:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    ControlCollection.setOnClick(this.tab2, new IOpenTroopUpgradeWindowClick(parentClick, 2, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    this.tab2Label.text = TextConstants.TROOP_UPGRADE();
                    ControlHelper.selectHeader(this.header2, 1);
                    return;

                // 0x17 (23), 0x19 (25) and 0x1c (28) name the second tab after the troop with id
                // 5, 6 or 9 from GameState.troopShop. The loop scans every value without breaking.
                // If no troop matches, the tab keeps its previous label and click.
                case 0x17:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header2, 1);
                    foreach (TroopInfo troop2 in GameState.troopShop.Values)
                    {
                        if (troop2.id == 5)
                        {
                            ControlCollection.setOnClick(this.tab2, new IOpenTroopInfoClick(parentClick, troop2, 2, 11));
                            this.tab2Label.text = troop2.name;
                        }
                    }
                    return;

                case 0x19:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header2, 1);
                    foreach (TroopInfo troop3 in GameState.troopShop.Values)
                    {
                        if (troop3.id == 6)
                        {
                            ControlCollection.setOnClick(this.tab2, new IOpenTroopInfoClick(parentClick, troop3, 2, 11));
                            this.tab2Label.text = troop3.name;
                        }
                    }
                    return;

                case 0x1c:
                    this.header = this.header2;
                    ControlCollection.setOnClick(this.tab1, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header2, 1);
                    foreach (TroopInfo troop4 in GameState.troopShop.Values)
                    {
                        if (troop4.id == 9)
                        {
                            ControlCollection.setOnClick(this.tab2, new IOpenTroopInfoClick(parentClick, troop4, 2, 11));
                            this.tab2Label.text = troop4.name;
                        }
                    }
                    return;

                // The header3 cases (9, 0x18, 14 and 8) fill two troop tabs from the pairs of ids
                // 1/2, 3/4, 7/8 and 10/11. The third tab's click receives an extra argument, 30,
                // which the second tab's click does not.
                case 9:
                    this.header = this.header3;
                    ControlCollection.setOnClick(this.tab1_3, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label_3.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header3, 1);
                    foreach (TroopInfo troop5 in GameState.troopShop.Values)
                    {
                        if (troop5.id == 1)
                        {
                            ControlCollection.setOnClick(this.tab2_3, new IOpenTroopInfoClick(parentClick, troop5, 3, 11));
                            this.tab2Label_3.text = troop5.name;
                        }
                        if (troop5.id == 2)
                        {
                            ControlCollection.setOnClick(this.tab3_3, new IOpenTroopInfoClick(parentClick, troop5, 3, 30, 11));
                            this.tab3Label_3.text = troop5.name;
                        }
                    }
                    return;

                case 0x18:
                    this.header = this.header3;
                    ControlCollection.setOnClick(this.tab1_3, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label_3.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header3, 1);
                    foreach (TroopInfo troop6 in GameState.troopShop.Values)
                    {
                        if (troop6.id == 3)
                        {
                            ControlCollection.setOnClick(this.tab2_3, new IOpenTroopInfoClick(parentClick, troop6, 3, 11));
                            this.tab2Label_3.text = troop6.name;
                        }
                        if (troop6.id == 4)
                        {
                            ControlCollection.setOnClick(this.tab3_3, new IOpenTroopInfoClick(parentClick, troop6, 3, 30, 11));
                            this.tab3Label_3.text = troop6.name;
                        }
                    }
                    return;

                case 14:
                    this.header = this.header3;
                    ControlCollection.setOnClick(this.tab1_3, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label_3.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header3, 1);
                    foreach (TroopInfo troop7 in GameState.troopShop.Values)
                    {
                        if (troop7.id == 7)
                        {
                            ControlCollection.setOnClick(this.tab2_3, new IOpenTroopInfoClick(parentClick, troop7, 3, 11));
                            this.tab2Label_3.text = troop7.name;
                        }
                        if (troop7.id == 8)
                        {
                            ControlCollection.setOnClick(this.tab3_3, new IOpenTroopInfoClick(parentClick, troop7, 3, 30, 11));
                            this.tab3Label_3.text = troop7.name;
                        }
                    }
                    return;

                case 8:
                    this.header = this.header3;
                    ControlCollection.setOnClick(this.tab1_3, new IOpenBuildingInfoClick(parentClick, this.obj, 11));
                    this.tab1Label_3.text = TextConstants.INFO();
                    ControlHelper.selectHeader(this.header3, 1);
                    foreach (TroopInfo troop8 in GameState.troopShop.Values)
                    {
                        if (troop8.id == 10)
                        {
                            ControlCollection.setOnClick(this.tab2_3, new IOpenTroopInfoClick(parentClick, troop8, 3, 11));
                            this.tab2Label_3.text = troop8.name;
                        }
                        if (troop8.id == 11)
                        {
                            ControlCollection.setOnClick(this.tab3_3, new IOpenTroopInfoClick(parentClick, troop8, 3, 30, 11));
                            this.tab3Label_3.text = troop8.name;
                        }
                    }
                    return;

                // Other types get the plain header1 and no tab wiring.
                default:
                    this.header = this.header1;
                    return;
            }
        }
    }
}
