/*
 * Shows troops or traps as a grid of cards. The player picks one, sets a count with a scroll bar,
 * and the footer shows its cost, its training progress or why it cannot be bought. show picks the
 * header and tab objects by headerNum, clears the selection and calls update. update rebuilds the
 * cards and calls select for the chosen troop. select sets the count range, then hands the footer
 * to one of three paths: setUnitProgress when the troop's building has a queue entry, updateGrid
 * with a new cost grid when the troop is available, and setRestriction otherwise. These methods
 * share the selection fields, maxCount and resourceGrid, so select must run before updateGrid.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{

/// <summary>
/// Extends the animated header control; cntrl, header, myClick and parentClick used here are
/// inherited and filled by the base class and this constructor.
/// </summary>
public class TroopShopControl: AnimatedControlWithHeader
{
    /// <summary>
    /// Uniform x and y scale applied to each cloned card in createUnitCard.
    /// </summary>
    private const float IMG_SCALE = 0.52f;

    private const float INTERVAL_COEF = 0.1f;

    private GameObject header2;
    private GameObject header3;
    private GameObject header4;

    private GameObject tab1;
    private GameObject tab2;
    private GameObject tab3;
    private GameObject tab4;

    private UILabel tab1Label;
    private UILabel tab2Label;
    private UILabel tab3Label;
    private UILabel tab4Label;

    /// <summary>
    /// Template card found in the window; createUnitCard clones it, and the template itself is
    /// never added to the slider.
    /// </summary>
    private GameObject unitCard;
    /// <summary>
    /// Cards built by the last update; select walks this list to move the selection frame, so it is
    /// cleared together with the slider.
    /// </summary>
    private List<GameObject> cards = new List<GameObject>();

    public GameObject scrollBar;
    private UISlider scrollSlider;
    private GameObject scrollGameObject;

    private GameObject buyButton;
    private UILabel buyButtonLabel;

    private UIApexSlider slider;
    private UIScrollView scrollView;

    private GameObject scrollBg;

    private GameObject plus;
    private GameObject minus;

    private List<UITumbler> tmpTumblers;

    /// <summary>
    /// 1 lists only non-trap troops and labels the button as hiring, 2 lists only traps; any other
    /// value lists both kinds with the build label.
    /// </summary>
    private int category;
    /// <summary>
    /// Picks the header and tab set for show and update: 4 uses header3, 3 uses header2 with two
    /// tabs, and 1 and 2 use header4 with four tabs.
    /// </summary>
    private int headerNum;

    private UILabel title2;
    private UILabel title4;

    private UIScrollbarLabel scrollValue;

    private UILabel cost;
    private UILabel resNeed;
    private UILabel resHave;

    /// <summary>
    /// Cost grid built per selection in select and parented to footer; it is destroyed before each
    /// rebuild and whenever the footer switches to the progress or restriction view, and updateGrid
    /// reads its Time child.
    /// </summary>
    private GameObject resourceGrid;

    private GameObject footer;

    private GameObject restrictionPanel;
    private UILabel restrictionText;

    private GameObject footerProgress;
    private GameObject footerProgressFrame;
    private UIProgress queueProgress;
    private UICountDown queueTime;
    private GameObject accelerateButton;

    /// <summary>
    /// Current selection; update uses selectedTroopId to find the card again after all cards are
    /// rebuilt.
    /// </summary>
    public TroopInfo selectedTroop;
    public GameObject selectedCard;
    public int selectedTroopId;
    private ObjectPosition building;

    /// <summary>
    /// Upper bound for the count scroll bar, set in select from available traps or the building's
    /// troop limit; minCount is only ever set to 0.
    /// </summary>
    private long maxCount = 0;
    private int minCount = 0;

    private UILabel countLabel;
    /// <summary>
    /// Set when the selected troop is a trap and no traps are available; select then goes to
    /// setRestriction, which shows the trap limit text instead of requirements.
    /// </summary>
    private bool trapsLimit;

    public TroopShopControl ()
    {
        // Every fixed child is looked up once here by name; the tab objects depend on headerNum
        // and are fetched in show instead.
        cntrl = ControlCollection.getInstance().getNamedGO("UnitBuy");
        header2 = ControlCollection.getInstance().getNamedGO("Header2");
        header3 = ControlCollection.getInstance().getNamedGO("Header3");
        header4 = ControlCollection.getInstance().getNamedGO("Header4");

        title4 = ControlCollection.getControlChildByName(header4, "Title").GetComponent<UILabel>();
        title2 = ControlCollection.getControlChildByName(header2, "Title").GetComponent<UILabel>();

        unitCard = ControlCollection.getControlChildByName(cntrl, "UnitCard");

        scrollGameObject = ControlCollection.getControlChildByName(cntrl, "ScrollView");

        buyButton = ControlCollection.getControlChildByName(cntrl, "BuyButton");
        buyButtonLabel = ControlCollection.getControlChildByName(buyButton, "Label").GetComponent<UILabel>();

        plus = ControlCollection.getControlChildByName(cntrl, "Plus");
        minus = ControlCollection.getControlChildByName(cntrl, "Minus");

        scrollView = scrollGameObject.GetComponent<UIScrollView>();
        slider = scrollGameObject.GetComponent<UIApexSlider>();

        scrollBar = ControlCollection.getControlChildByName(cntrl, "ScrollBar");
        scrollSlider = scrollBar.GetComponent<UISlider>();
        scrollValue = ControlCollection.getControlChildByName(cntrl, "ScrollLabel").GetComponent<UIScrollbarLabel>();

        footer = getChildByName("Footer");

        restrictionPanel = getChildByName("RestrictionPanel");
        restrictionText = getChildByName("RestrictionText").GetComponent<UILabel>();

        footerProgress = ControlCollection.getControlChildByName(cntrl, "FooterProgress");
        footerProgressFrame = ControlCollection.getControlChildByName(footerProgress, "ProgressFrame");
        queueProgress = ControlCollection.getControlChildByName(footerProgressFrame, "Progress").GetComponent<UIProgress>();
        queueTime = ControlCollection.getControlChildByName(footerProgressFrame, "Time").GetComponent<UICountDown>();
        accelerateButton = ControlCollection.getControlChildByName(footerProgress, "Accelerate");

        countLabel = ControlCollection.getControlChildByName(cntrl, "CountText").GetComponent<UILabel>();

        selectedTroop = null;
        selectedCard = null;
        selectedTroopId = 0;
        // Starts the count at the bottom of the bar with a shown count of 1, matching updateGrid's
        // minimum of one unit.
        scrollBar.GetComponent<UISlider>().value = 0;
        countLabel.text = "1";

        // Pins both footers to the bottom of the screen, using the window's own vertical offset.
        CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        CommonHelper.moveBottomScreen(footerProgress, cntrl.transform.localPosition.y);
    }

    private void setHeader3 ()
    {
        ControlHelper.selectBackCloseButton(header3, this);

        // Titles and click handlers pair by index: the first has no handler, and the other two
        // open the army city window with arguments 0 and 1.
        String[] titles = new String[]{ TextConstants.RECRUITMENT_OF_TROOPS(), TextConstants.GARRISON(), TextConstants.SHELTER() };
        IClick[] clicks = new IClick[] { null, new IOpenArmyCityWindowClick(parentClick, 0, 11), new IOpenArmyCityWindowClick(parentClick, 1, 11) };
        ControlHelper.setHeader(header3, TextConstants.ARMY_IN_CITY(), titles, clicks);
        ControlHelper.selectHeader(header3, 1);
    }

    public void show (IClick myClick, IClick parentClick, int category, int headerNum, int showType)
    {
        // Closes the other army and building windows before this one opens; the army category
        // window gets a different hide argument.
        AnimatedControlWithHeader buildingAgregatorControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingAgregator");
        buildingAgregatorControl.hide(2);

        AnimatedControlWithHeader shopControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ShopWindow");
        shopControl.hide(2);

        AnimatedControlWithHeader armyCategoryControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ArmyCategory");
        armyCategoryControl.hide(1);

        AnimatedControlWithHeader cityArmyControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("CityArmy");
        cityArmyControl.hide(2);

        AnimatedControlWithHeader buildingInfoControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("BuildingInfo");
        buildingInfoControl.hide(2);

        // Stored before update, which filters cards by category and wires tabs by headerNum.
        this.category = category;
        this.headerNum = headerNum;

        setHeader3();

        ControlHelper.selectBackCloseButton(header2, this);
        ControlHelper.selectBackCloseButton(header4, this);

        // Hides every optional part; select and its helpers turn back on only the footer parts
        // that fit the selection.
        NGUITools.SetActive(buyButton, false);
        NGUITools.SetActive(scrollBar, false);
        NGUITools.SetActive(footerProgress, false);
        NGUITools.SetActive(header3, false);
        NGUITools.SetActive(header2, false);
        NGUITools.SetActive(header4, false);

        // The tab fields are reassigned here, so update must run only after show with the same
        // headerNum; case 4 leaves whatever tabs an earlier call set.
        switch (headerNum)
        {
            case 4:
                header = header3;

                break;

            case 3:
                header = header2;

                tab1 = ControlCollection.getControlChildByName(header2, "Tab1");
                tab2 = ControlCollection.getControlChildByName(header2, "Tab2");

                tab1Label = ControlCollection.getControlChildByName(header2, "Tab1Text").GetComponent<UILabel>();
                tab2Label = ControlCollection.getControlChildByName(header2, "Tab2Text").GetComponent<UILabel>();

                break;

            case 1:
            case 2:

                header = header4;

                tab1 = ControlCollection.getControlChildByName(header4, "Tab1");
                tab2 = ControlCollection.getControlChildByName(header4, "Tab2");
                tab3 = ControlCollection.getControlChildByName(header4, "Tab3");
                tab4 = ControlCollection.getControlChildByName (header4, "Tab4");

                tab1Label = ControlCollection.getControlChildByName(header4, "Tab1Text").GetComponent<UILabel>();
                tab2Label = ControlCollection.getControlChildByName(header4, "Tab2Text").GetComponent<UILabel>();
                tab3Label = ControlCollection.getControlChildByName(header4, "Tab3Text").GetComponent<UILabel>();
                tab4Label = ControlCollection.getControlChildByName (header4, "Tab4Text").GetComponent<UILabel>();
                break;
            
        }

        // With no selection, update picks the first listed card.
        selectedCard = null;
        selectedTroop = null;

        scrollValue.setOnChangeScrollBar (new IChangeTroopShopScrollBar (this));

        show(myClick, parentClick, showType);
        update();
    }

    public override void update ()
    {
        // Hides all footer views first; select decides which one comes back.
        NGUITools.SetActive(restrictionPanel, false);
        NGUITools.SetActive(footerProgress, false);
        NGUITools.SetActive(footer, false);

        switch (headerNum)
        {
            case 4:

                break;

            case 3:

                // The current tab gets no click handler and is toggled on through its tumbler,
                // marking it selected; the info tab opens building info.
                ControlCollection.setOnClick(tab1, new IOpenBuildingInfoClick(parentClick, CommonHelper.getCityBuildingByType(7), 11));
                ControlCollection.setOnClick(tab2, null);

                tab2.GetComponent<UITumbler>().OnClick();

                tab1Label.text = TextConstants.INFO();
                tab2Label.text = TextConstants.TRAPS();

                break;

            case 1:

                // Tabs 1, 2 and 4 reopen the shop with their own argument, while tab 3, the
                // current view, gets no handler and is toggled on.
                ControlCollection.setOnClick(tab1, new IOpenShopClick(parentClick, 1, 11));
                ControlCollection.setOnClick(tab2, new IOpenShopClick(parentClick, 2, 11));
                ControlCollection.setOnClick(tab3, null);
                ControlCollection.setOnClick(tab4, new IOpenShopClick(parentClick, 4, 11));

                tab3.GetComponent<UITumbler>().OnClick();

                tab1Label.text = TextConstants.RESOURCES();
                tab2Label.text = TextConstants.ATTACK();
                tab3Label.text = TextConstants.DEFENCE();
                tab4Label.text = TextConstants.OTHERS();
                break;

            case 2:

                // Same layout, but the tabs open the building aggregator, and tab 3 is not toggled
                // here.
                ControlCollection.setOnClick(tab1, new IOpenBuildingAgregatorClick(parentClick, 1, 11));
                ControlCollection.setOnClick(tab2, new IOpenBuildingAgregatorClick(parentClick, 2, 11));
                ControlCollection.setOnClick(tab3, null);
                ControlCollection.setOnClick(tab4, new IOpenBuildingAgregatorClick(parentClick, 4, 11));

                tab1Label.text = TextConstants.RESOURCES();
                tab2Label.text = TextConstants.ATTACK();
                tab3Label.text = TextConstants.DEFENCE();
                tab4Label.text = TextConstants.OTHERS();
                break;

        }

        // The slider is reset and laid out before any card is added, and cards is cleared with it
        // so the two stay in step.
        slider.init();

        slider.clear();
        slider.setGrid(2, 350.0f, 220.0f);

        cards.Clear();

        if (category == 1)
        {
            buyButtonLabel.text = TextConstants.HIRE_UPPER();
        }
        else
        {
            buyButtonLabel.text = TextConstants.BUILD_UPPER();
        }

        // Drops zombie and money-only troops, then filters by category: 1 drops traps, 2 keeps
        // only traps.
        foreach (TroopInfo troop in GameState.troopShop.Values)
        {
                    
            if(troop.isZombie) 
            {
                continue;
            }
            if (troop.moneyOnly)
            {
                continue;
            }

            if (category == 1 && troop.isTrap)
            {
                        continue;
            }

            if(category == 2 && !troop.isTrap)
            {
                        continue;
            }

            // Each card is added under the troop id as its block name, which the lookup after the
            // loop depends on.
            GameObject unitCard = createUnitCard(troop);
            slider.addBlock(unitCard, troop.id.ToString());

            // Cards start gray and are ungrayed, with the lock hidden, only when the troop meets
            // its restrictions.
            ControlCollection.setLockControlGray(unitCard, true);

            if (troop.checkRestrictions())
            {
                NGUITools.SetActive(ControlCollection.getControlChildByName(unitCard, "Lock"), false);
                ControlCollection.setLockControlGray(unitCard, false);

            }

            cards.Add(unitCard);

            ControlCollection.setOnClick(unitCard, new IOpenTroopInfoClick(myClick, troop, unitCard, 10));

            // Only the first card becomes the selection when none is set, so a selection kept from
            // before survives a refresh.
            if (selectedCard == null && selectedTroop == null)
            {
                        selectedCard = unitCard;
                        selectedTroop = troop;
                        selectedTroopId = troop.id;
            }

        }
                
        // The old card object belonged to the cleared slider, so the card is found again by its id
        // name; selectedTroop itself is kept.
        selectedCard = ControlCollection.getControlChildByName(scrollGameObject, selectedTroopId.ToString());
        scrollView.ResetPosition();

        select(selectedTroop, selectedCard);
    }

    /// <summary>
    /// Declared with new, so it runs only through a TroopShopControl reference; a call through a
    /// base reference runs base.hide alone and keeps the selection.
    /// </summary>
    public new void hide (int hideType)
    {
        base.hide(hideType);

        selectedTroop = null;
        selectedCard = null;
    }

    /// <summary>
    /// Makes a troop current, sets its count range and fills the footer; a null troop or card, as
    /// when update finds no card, changes nothing.
    /// </summary>
    public void select (TroopInfo troop, GameObject card)
    {
        if (troop == null || card == null)
        {
            return;
        }

        selectedTroop = troop;
        selectedTroopId = troop.id;
        selectedCard = card;
        // Only the chosen card shows its selection frame and name.
        foreach (GameObject unitCard in cards)
        {
            GameObject frame = ControlCollection.getControlChildByName(unitCard, "SelectFrame");
            GameObject text = ControlCollection.getControlChildByName(unitCard, "Name");

            if (unitCard == card)
            {
                NGUITools.SetActive(frame, true);
                NGUITools.SetActive(text, true);
            }
            else
            {
                NGUITools.SetActive(frame, false);	
                NGUITools.SetActive(text, false);
            }
        }

        // Building that trains this troop; setUnitProgress checks its queue, and updateGrid passes
        // its id to the purchase.
        building = CommonHelper.troopBuilding(troop);

        minCount = 0;

        trapsLimit = false;
        if (troop.isTrap)
        {
            maxCount = CommonHelper.getAvalibleTraps();
            if (maxCount <= 0)
            {
                trapsLimit = true;
            }
        }
        else
        {
            maxCount = CommonHelper.getMaxTroopsForBuilding(troop);
        }

        // Each new selection starts back at the bottom of the bar with a count of 1.
        scrollBar.GetComponent<UISlider>().value = 0;
        scrollValue.text = "0";

        countLabel.text = "1";

        // A queue entry for this building takes over the footer, so the cost grid and plus and
        // minus handlers are left unset.
        if (setUnitProgress())
        {
            return;
        }

        if (troop.checkRestrictions() && !trapsLimit)
        {
            // The previous grid is destroyed first, then a new one is built for this troop and
            // parented to the footer at a fixed offset.
            GameObject.Destroy(resourceGrid);

            resourceGrid = ControlHelper.createResourceGridForUnit(troop);

            NGUITools.AddChildWithoutInstantiating(footer, resourceGrid);
            resourceGrid.transform.localPosition = new Vector3(-230, -15);

            // Plus and minus move the slider by one step out of maxCount - minCount + 1 positions;
            // with maxCount 9 each press moves it by 0.1.
            ControlCollection.setOnClick(plus, new IPlusClick(scrollBar.GetComponent<UISlider>(), 1f / (maxCount - minCount + 1))); 
            ControlCollection.setOnClick(minus, new IPlusClick(scrollBar.GetComponent<UISlider>(), -1f / (maxCount - minCount + 1))); 


            updateGrid();
        }
        else
        {
            setRestriction();
        }   
    }

    /// <summary>
    /// Clones the template and fills it. The count label shows only when the current city holds
    /// that troop, and the lock shows when restrictions fail. Name and frame start hidden until
    /// select shows them.
    /// </summary>
    private GameObject createUnitCard (TroopInfo troop)
    {
        GameObject card = (GameObject) GameObject.Instantiate(unitCard);

        GameObject frame = ControlCollection.getControlChildByName(card, "SelectFrame");
        GameObject count = ControlCollection.getControlChildByName(card, "Count");
        GameObject lockGameObject = ControlCollection.getControlChildByName(card, "Lock");

        GameObject text = ControlCollection.getControlChildByName(card, "Name");

        UILabel countText = count.GetComponent<UILabel>();

        NGUITools.SetActive(card, true);

        card.transform.localScale = new Vector3(IMG_SCALE, IMG_SCALE);
        ControlCollection.setControlImage(card, troop.bigImage);

        if (GameState.currentCity.troops.ContainsKey(troop.id))
        {
            countText.text = GameState.currentCity.troops[troop.id].count.ToString();
            NGUITools.SetActive(count, true);

        } else
        {
            NGUITools.SetActive(count, false);
        }

        if (!troop.checkRestrictions())
        {
            NGUITools.SetActive(lockGameObject, true);

        } 
        else
        {
            NGUITools.SetActive(lockGameObject, false);
        }

        text.GetComponent<UILabel>().text = troop.name;

        NGUITools.SetActive(text, false);
        NGUITools.SetActive(frame, false);
        return card;
    }

    /// <summary>
    /// Writes why the troop cannot be bought into restrictionText and switches the footer to the
    /// restriction panel.
    /// </summary>
    private void setRestriction()
    {
        if (trapsLimit)
        {
            restrictionText.text = TextConstants.TRAPS_LIMIT();

        }
        else
        {
            var needResources = new List<String>();

            // Each value packs two numbers: value / 100 is the building or science type and value
            // % 100 the level, so 1204 gives type 12, level 4. Code 1 adds a building line, code 5
            // a science line, and other codes add nothing.
            foreach (Pair<int?, int?> item in selectedTroop.restriction)
            {
                int restrictionType = item.First.Value;
                int restrictionValue = item.Second.Value;

                var type = restrictionValue / 100;
                var level = restrictionValue % 100;

                switch (restrictionType)
                {
                    case 1:

                        BuildingInfo building = CommonHelper.getBuildingInfoByLevelAndType(level, type);

                        needResources.Add(TextConstants.NEED2() + " " + TextConstants.BUILDING1() + " \"" + building.buildingName + "\" " + String.Format(TextConstants.TH_LEVEL(), building.level));

                        break;

                    case 5:

                        Science science = Science.getScienceByLevelAndType(level, type);

                        needResources.Add(TextConstants.NEED2() + " " + TextConstants.SCIENCE() + " \"" + science.name + "\" " + String.Format(TextConstants.TH_LEVEL(), science.level));

                        break;
                }
                
            }

            // One requirement per line.
            restrictionText.text = String.Join("\n", needResources.ToArray());
        }

        // The cost grid and buying controls are removed so only the restriction text shows.
        GameObject.Destroy(resourceGrid);

        NGUITools.SetActive(buyButton, false);
        NGUITools.SetActive(scrollBar, false);
        NGUITools.SetActive(footerProgress, false);
        NGUITools.SetActive(footer, true);
        NGUITools.SetActive(restrictionPanel, true);
    }

    /// <summary>
    /// Returns true after filling the footer when the selected troop's building has a queue entry;
    /// returns false with no queue, no building or no entry for that building.
    /// </summary>
    private bool setUnitProgress()
    {
        if (GameState.currentCity.unitProductionQueue == null ||
            GameState.currentCity.unitProductionQueue.Count == 0 ||
            building == null)
        {
            return false;
        }

        foreach (var unitList in GameState.currentCity.unitProductionQueue.Values)
        {
            foreach (UnitProduction queueMember in unitList)
            {
                // Only the first entry for this building is used, whichever troop it trains.
                if (building.id == queueMember.cityBuildingId)
                {
                    if (queueMember.troopId == selectedTroop.id)
                    {
                        NGUITools.SetActive(footer, false);
                        NGUITools.SetActive(footerProgress, true);
                        GameObject.Destroy(resourceGrid);

                        // Times are in seconds and server time in milliseconds, hence the
                        // division. With start 1000, finish 1600 and server time 1300000 ms, full
                        // is 600, passed 300 and the countdown 300.
                        queueProgress.full = (int)(queueMember.buildTime - queueMember.globalStartTime);
                        queueProgress.passed = (int)(ServerTimer.getCurrentServerTime() / 1000 - queueMember.globalStartTime);

                        queueTime.time = queueProgress.full - queueProgress.passed;

                        queueTime.start();
                        queueProgress.start();

                        ControlCollection.setOnClick(accelerateButton, new IOpenAccelerateWindowClick(myClick, 3, (int)queueMember.id));

                        return true;
                    }

                    // Another troop training at the same building blocks buying; the restriction
                    // panel names that troop and its count.
                    NGUITools.SetActive(buyButton, false);
                    NGUITools.SetActive(scrollBar, false);
                    NGUITools.SetActive(restrictionPanel, true);
                    NGUITools.SetActive(footer, true);
                    NGUITools.SetActive(footerProgress, false);

                    GameObject.Destroy(resourceGrid);

                    TroopInfo troop;
                    GameState.troopShop.TryGetValue(queueMember.troopId, out troop);

                    restrictionText.text = TextConstants.TROOP_TRAIN_IS_COMING() + " " + troop.name + "(" + queueMember.troopCount + " " + TextConstants.SHT() + ")";
                    return true;
                }

            }
        }

        return false;
    }

    /// <summary>
    /// Recomputes the count, the cost per resource, the training time and the buy action. It needs
    /// select to have built resourceGrid and set building first.
    /// </summary>
    public void updateGrid()
    {
        NGUITools.SetActive(buyButton, true);
        NGUITools.SetActive(scrollBar, true);
        NGUITools.SetActive(restrictionPanel, false);
        NGUITools.SetActive(footer, true);
        NGUITools.SetActive(footerProgress, false);

        // The count is maxCount + minCount times the number in the scroll label, rounded: maxCount
        // 20 and label 0.25 give 5. Zero becomes 1, so the bottom of the bar still means one unit.
        int unitCount = (int) System.Math.Round((double)((maxCount + minCount) * float.Parse(scrollValue.text)));
        if(unitCount == 0) {
            unitCount = 1;
        }
        bool hasResourceToBuy = true;
        // Resources with no positive cost are skipped. For the rest, labels are found by resource
        // id plus Need or Have, and a need above the stored amount turns red and blocks buying.
        foreach (var res in selectedTroop.Cost.Keys)
        {
            if (selectedTroop.Cost[res] <= 0)
                continue;
            resNeed = getChildByName(res.Id() + "Need").GetComponent<UILabel>();
            resHave = getChildByName(res.Id() + "Have").GetComponent<UILabel>();

            resNeed.text = (selectedTroop.Cost[res] * unitCount) + "";
            resHave.text = GameState.currentCity.getStoredResource(res) + "";

            if (selectedTroop.Cost[res] * unitCount > GameState.currentCity.getStoredResource(res))
            {
                resNeed.color = CommonHelper.convertColor(224, 68, 69);
                hasResourceToBuy = false;
            }
            else
            {
                resNeed.color = CommonHelper.convertColor(255, 255, 255);
            }
        }

        // Training time for the whole count, taken from the grid's Time child.
        UILabel cost = ControlCollection.getControlChildByName(resourceGrid, "Time").GetComponent<UILabel>();
        cost.text = CommonHelper.getOutputDuration(selectedTroop.getProductionTime(GameState.currentCity, unitCount));

        countLabel.text = unitCount.ToString();

        // If affordable, the button creates the troops at the building; otherwise it opens an
        // assistant message whose button leads to the premium window.
        if (hasResourceToBuy)
        {
            ControlCollection.setOnClick(buyButton, new ICreateTroopClick(building.id, selectedTroop, unitCount, buyButton));
        }
        else
        {
            ControlCollection.setOnClick(buyButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_RES_GO_TO_PREMIUM(), TextConstants.OK(), new IOpenPremiumClick(myClick, 5, false, 10)));
        }
        
    }
}
}
