/*
 * Lists the current city's unit production queue as cards showing troop name, level and count, a
 * running countdown and progress bar, and an accelerate button. show hides the army category
 * window, runs the base show, sets the title and calls update. update rebuilds the slider with one
 * card per queue entry from createCard. An empty queue shows only the no-troops description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
internal class UnitBuyQueueControl : AnimatedControlWithHeader
{
    private UILabel title;
    private GameObject noTrDesc;
		
    private UIScrollView scrollView;
    private UIApexSlider slider;

    private GameObject unitBuyQueueCard;
		
    public UnitBuyQueueControl ()
    {
        cntrl = ControlCollection.getInstance().getNamedGO("UnitBuyQueue");
        header = ControlCollection.getInstance().getNamedGO("Header1");
        title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();

        GameObject scrollView = ControlCollection.getControlChildByName(cntrl, "Scroll View");

        this.scrollView = scrollView.GetComponent<UIScrollView>();
        this.slider = scrollView.GetComponent<UIApexSlider>();

        this.noTrDesc = getChildByName("NoTrDesc");

        unitBuyQueueCard = getChildByName("UnitBuyQueueCard");

        // Resizes the scroll panel to the screen's aspect ratio once, at construction.
        CommonHelper.aspectRatioResizePanel(scrollView.GetComponent<UIPanel>(), 2);
    }
		
    public void show (IClick myClick, IClick parentClick, int showType)
    {
        AnimatedControlWithHeader armyCategoryControl = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ArmyCategory");
        armyCategoryControl.hide(1);
			
        base.show(myClick, parentClick, showType);

        title.text = TextConstants.RECRUITMENT_QUEUE();
        ControlHelper.selectBackCloseButton(header, this);

        update();
    }

    public override void update ()
    {
        slider.clear();
        slider.init();
        // The gap between cards scales with the high-definition coefficient.
        slider.indent = 20 * ControlConstants.hdCoeff;
			
        scrollView.ResetPosition();

        List<UnitProduction> unitProductionQueue = GameState.currentCity.getUnitProductionQueue();

        // An empty queue adds no cards; otherwise each entry gets a card named by its entry id.
        if (unitProductionQueue.Count < 1)
        {
            NGUITools.SetActive(noTrDesc, true);

        } else
        {
            NGUITools.SetActive(noTrDesc, false);

            foreach (UnitProduction up in GameState.currentCity.getUnitProductionQueue())
            {
                slider.addBlock(createCard(up), "card" + up.id);
            }
        }

        // Reset again after the blocks are added so the list starts at the first card.
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Builds one card from the template and starts its timers.
    /// </summary>
    GameObject createCard(UnitProduction up)
    {
        GameObject card = (GameObject) GameObject.Instantiate(unitBuyQueueCard);
		
        GameObject image = ControlCollection.getControlChildByName(card, "UnitIcon");
        UILabel name = ControlCollection.getControlChildByName(card, "UnitName").GetComponent<UILabel>();
        UILabel count = ControlCollection.getControlChildByName(card, "UnitCount").GetComponent<UILabel>();
        GameObject button = ControlCollection.getControlChildByName(card, "Accelerate");

        UIProgress progress = ControlCollection.getControlChildByName(card, "Progress").GetComponent<UIProgress>();
        UICountDown time = ControlCollection.getControlChildByName(card, "Time").GetComponent<UICountDown>();

        TroopInfo troop = GameState.troopShop[up.troopId];

        ControlCollection.setControlImage(image, troop.image);
        // The accelerate button passes the entry id with argument 3, as the shop's progress footer
        // does.
        ControlCollection.setOnClick(button, new IOpenAccelerateWindowClick(myClick, 3, (int)up.id));

        int level = CommonHelper.getUnitLevel(up.troopId);
        name.text = troop.name + " " + level + TextConstants.LVL();
        count.text = up.troopCount.ToString();

        // Both times are in seconds. With start 500, finish 800 and current time 650, full is 300,
        // passed 150 and the countdown 150.
        long startTimeInSeconds = up.globalStartTime;

        long finishTimeInSeconds = up.buildTime;
        progress.full = (int) (finishTimeInSeconds - startTimeInSeconds);
        progress.passed = (int) (ServerTimer.CurrentServerTimeInSecond - startTimeInSeconds);

        time.time = progress.full - progress.passed;

        time.start();
        progress.start();

        return card;
    }
}
}
