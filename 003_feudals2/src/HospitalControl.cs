/*
 * Lists the current city's wounded troops as slider cards and works out what healing a chosen
 * number of them costs. show hides the building info panel, sets the header tabs and the
 * resource-heal click, then calls update. update rebuilds selectedArmy and the cards from
 * GameState.currentCity.HospitalTroops and totals the gold price. Each scrollbar change goes
 * through updateSelectedTroops, which recomputes the troop's chosen count, the running selected
 * total, the summed resource needs and the gold button's action. When the total wounded count is
 * at most FREE, the gold and resource needs are shown as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2
{
    /// <summary>
    /// The selectedArmy dictionary handed to IStartHealClick is never reassigned; update clears and
    /// refills it in place.
    /// </summary>
    public class HospitalControl : AnimatedControlWithHeader
    {
        GameObject forResButton;
        GameObject forGoldButton;

        UILabel goldNeedLabel;

        GameObject cardPrefab;
        GameObject footer;
        GameObject footerProgress;

        UILabel forResCount;
        UILabel forGoldCount;
        UILabel resNeed;
        UILabel resHave;

        GameObject resIcon;

        GameObject resources;
        UIProgress progress;
        UICountDown progressTime;
        GameObject accelBtn;

        UILabel time;

        GameObject explication;

        UIScrollView scrollView;
        UIApexSlider slider;

        /// <summary>
        /// fullCount is every wounded troop in the city, and selectedCount is the running sum of
        /// chosen counts across cards; update resets both to zero.
        /// </summary>
        int fullCount;
        int selectedCount;

        int goldNeed;

        /// <summary>
        /// Healing is free when fullCount is at most FREE. Above that, resource costs are scaled by
        /// RES_DELTA and gold by GOLD_DELTA.
        /// </summary>
        const int FREE = 10000;
        const float RES_DELTA = 1.1f;
        const float GOLD_DELTA = 0.015f;

        /// <summary>
        /// updateSelectedTroops builds this resource cost grid and destroys the previous one before
        /// each rebuild.
        /// </summary>
        GameObject resourceGrid;
        
        ObjectPosition hospital;

        private Dictionary<int, SelectedArmyElement> selectedArmy = new Dictionary<int, SelectedArmyElement>();

        public HospitalControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO(CommonConstants.HOSPITAL);
            header = ControlCollection.getInstance().getNamedGO(CommonConstants.HEADER_2);

            // The card template is kept in the hierarchy, and createCard clones it once per troop.
            cardPrefab = ControlCollection.getControlChildByName(cntrl, "HospitalUnitCard");
            footer = ControlCollection.getControlChildByName(cntrl, CommonConstants.FOOTER);
            footerProgress = ControlCollection.getControlChildByName(cntrl, CommonConstants.FOOTER_PROGRESS);
            forResCount = ControlCollection.getControlChildByName(footer, CommonConstants.FOR_RES_COUNT).GetComponent<UILabel>();
            forGoldCount = ControlCollection.getControlChildByName(footer, CommonConstants.FOR_CRYSTAL_COUNT).GetComponent<UILabel>();
            forResButton = getChildByName(CommonConstants.FOR_RES_BUTTON_SMALL);
            forGoldButton = getChildByName(CommonConstants.FOR_GOLD_BUTTON_SMALL);
            goldNeedLabel = ControlCollection.getControlChildByName(forGoldButton, CommonConstants.COST).GetComponent<UILabel>();

            resources = getChildByName(CommonConstants.RESOURCE_BLOCK_3);
            progressTime = ControlCollection.getControlChildByName(footerProgress, CommonConstants.TIME).GetComponent<UICountDown>();
            progress = ControlCollection.getControlChildByName(footerProgress, CommonConstants.PROGRESS).GetComponent<UIProgress>();
            accelBtn = ControlCollection.getControlChildByName(footerProgress, CommonConstants.ACCELERATE);

            time = getChildByName(CommonConstants.TIME).GetComponent<UILabel>();
            explication = ControlCollection.getControlChildByName(cntrl, CommonConstants.EXPLICATION);

            GameObject scroll = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scroll.GetComponent<UIScrollView>();
            slider = scroll.GetComponent<UIApexSlider>();

            // Both footers are moved toward the screen bottom, offset by the root's local y
            // position.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(footerProgress, cntrl.transform.localPosition.y);
        }

        /// <summary>
        /// The resource-heal click uses hospitalId, while the gold click in updateSelectedTroops
        /// uses the id of the city's type-32 building found here.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, int hospitalId, int showType)
        {
            AnimatedControlWithHeader buildingInfo = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
            buildingInfo.hide(2);

            show(myClick, parentClick, showType);

            // The slider is reset here before update runs, and update resets it again before
            // refilling it.
            slider.init();
            slider.clear();

            selectedArmy.Clear();

            ControlHelper.selectBackCloseButton(header, this);
            // The resource click is given the selectedArmy dictionary, which later updates refill
            // and adjust in place.
            ControlCollection.setOnClick(forResButton, new IStartHealClick(hospitalId, false, selectedArmy));

            hospital = CommonHelper.getBuildingInCityByType(32);

            string[] text = { TextConstants.INFO(), TextConstants.WOUNDED() };
            // Only the first tab has a click, which opens building info for the hospital.
            IClick[] clicks = { new IOpenBuildingInfoClick(parentClick, hospital, 11),
                                    null };
            ControlHelper.setHeader(header, string.Empty, text, clicks);
            
            update();
        }

        public override void hide()
        {
            hide(1);
        }

        /// <summary>
        /// Also switches off both footers, including the one update shows.
        /// </summary>
        public void hide(int hideType)
        {
            base.hide(hideType);

            NGUITools.SetActive(footer, false);
            NGUITools.SetActive(footerProgress, false);
        }

        /// <summary>
        /// Rebuilds everything from HospitalTroops. Each troop becomes a SelectedArmyElement at its
        /// full count, adds to fullCount and goldNeed, and gets a card; the footer or the
        /// explication is shown depending on whether any wounded exist.
        /// </summary>
        public override void update()
        {
            ControlHelper.selectHeader(header, 2);
            selectedArmy.Clear();
            
            slider.init();
            slider.clear();

            fullCount = 0;
            goldNeed = 0;
            selectedCount = 0;

            forResCount.text = string.Empty;
            forGoldCount.text = string.Empty;
            goldNeedLabel.text = string.Empty;

            if (GameState.currentCity.HospitalTroops != null && GameState.currentCity.HospitalTroops.Count > 0)
            {
                
                foreach (Troop troop in GameState.currentCity.HospitalTroops.Values)
                {
                    SelectedArmyElement selTroop = new SelectedArmyElement(troop, troop.count);

                    fullCount += troop.count;
                    // Gold is rounded up per troop type: goldCoef 20 with 50 troops gives 20 * 50
                    // * 0.015 = 15, while goldCoef 7 with 10 troops gives 1.05, charged as 2.
                    goldNeed += (int)Math.Ceiling(troop.troopInfo.goldCoef * troop.count * GOLD_DELTA);

                    selectedArmy.Add(troop.troopInfo.id, selTroop);
                    
                    // The card is registered under the troop id string, and updateSelectedTroops
                    // parses card.name back into that id.
                    GameObject card = slider.addBlock(createCard(selTroop), troop.troopInfo.id.ToString());
                    NGUITools.SetActive(card, true);
                    
                }
                // With 10000 or fewer wounded in total, the gold price drops to zero; for example,
                // 8000 wounded cost nothing.
                if (fullCount <= FREE)
                {
                    goldNeed = 0;
                }

                scrollView.ResetPosition();
                NGUITools.SetActive(footer, true);
                NGUITools.SetActive(explication, false);
            }
            else
            {
                NGUITools.SetActive(footer, false);
                NGUITools.SetActive(explication, true);
            }
        }

        /// <summary>
        /// Clones the template and fills in the unit name, the full count and the icon, whose name
        /// is the troop image plus "_m". It then attaches a scrollbar handler built with this
        /// control.
        /// </summary>
        private GameObject createCard(SelectedArmyElement sae)
        {
            GameObject card = (GameObject)GameObject.Instantiate(cardPrefab);

            UILabel unitName = ControlCollection.getControlChildByName(card, CommonConstants.UNIT_NAME).GetComponent<UILabel>();
            UILabel chosenCount = ControlCollection.getControlChildByName(card, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            UILabel fullCount = ControlCollection.getControlChildByName(card, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            GameObject sliderIcon = ControlCollection.getControlChildByName(card, CommonConstants.SLIDER_ICON);

            unitName.text = sae.troop.troopInfo.name;
            fullCount.text = sae.troop.count.ToString();

            ControlCollection.setControlImage(sliderIcon, sae.troop.troopInfo.image + "_m");

            UIScrollbarLabel scrollBar = ControlCollection.getControlChildByName(card, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            scrollBar.setOnChangeScrollBar(new IChangeTroopHospitalScrollBar(this));

            return card;
        }

        /// <summary>
        /// Handles one card's scrollbar. card.name must parse as an int troop id present in
        /// selectedArmy, or int.Parse or the dictionary lookup throws.
        /// </summary>
        public void updateSelectedTroops(GameObject card)
        {
            int troopId = int.Parse(card.name);

            string text = ControlCollection.getControlChildByName(card, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>().text;
            float t = float.Parse(text);

            SelectedArmyElement sae = selectedArmy[troopId];

            int prev = sae.curCount;
            // The fraction scales the troop's maxCount and the result is held at minCount or
            // above; for example, maxCount 40 at 0.25 gives 10.
            sae.curCount = (int)Math.Round(sae.maxCount * t);
            if (sae.curCount < sae.minCount)
            {
                sae.curCount = sae.minCount;
            }

            // The running total swaps the troop's old count for its new one, so the other cards'
            // choices stay counted without a rescan.
            selectedCount -= prev;
            selectedCount += sae.curCount;

            UILabel chosenCount = ControlCollection.getControlChildByName(card, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            UILabel fullCount = ControlCollection.getControlChildByName(card, CommonConstants.FULL_COUNT).GetComponent<UILabel>();

            forResCount.text = string.Empty + selectedCount;

            chosenCount.text = string.Empty + sae.curCount;
            // The full-count label now shows how many of that troop remain unselected.
            fullCount.text = string.Empty + (sae.maxCount - sae.curCount);

            // Needs are recomputed over all troops, not just the changed one. needResourceIds
            // starts with 1 and gains each cost id the first time any troop needs it.
            int[] wantedResourceIds = { 2002, 2003, 2004, 2005, 2006, 2008 };
            List<int> needResourceIds = new List<int>()
            {
                1,
            };

            Dictionary<int, int> needRes = new Dictionary<int, int>();
            foreach(SelectedArmyElement temp in selectedArmy.Values)
            {
                foreach(int id in wantedResourceIds)
                {
                    int wantedRes = 0;
                    bool flag = temp.troop.troopInfo.Cost.TryGetValue(CommonConstants.items.get(id), out wantedRes);
                    if(flag && wantedRes > 0)
                    {
                        if (!needRes.ContainsKey(id))
                        {
                            needResourceIds.Add(id);

                            //free
                            if (this.fullCount <= FREE)
                            {
                                needRes[id] = 0;
                            }
                            else
                            {
                                // Above the free limit, each troop adds curCount times its
                                // per-unit cost scaled by 1.1 and rounded; for example, 30 troops
                                // at cost 20 add 30 * 22 = 660.
                                needRes[id] = temp.curCount * (int)Math.Round(wantedRes * RES_DELTA);
                            }
                        }
                        else
                        {
                            if (this.fullCount <= FREE)
                            {
                                needRes[id] = 0;
                            }
                            else
                            {
                                needRes[id] += temp.curCount * (int)Math.Round(wantedRes * RES_DELTA);
                            }
                        }
                    }
                }
            }
            
            // The gold-side count label shows all wounded troops, not just the selection.
            forGoldCount.text = this.fullCount.ToString();
            goldNeedLabel.text = goldNeed.ToString();

            // With enough money, the gold button starts healing by gold for the hospital found in
            // show. Otherwise it opens a not-enough-crystals prompt that offers the bank.
            if (GameState.currentUser.moneyEnough(this.goldNeed))
            {
                ControlCollection.setOnClick(forGoldButton, new IStartHealClick(hospital.id, true, selectedArmy));
            }
            else
            {
                AssistantSmallControl assistant = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                ControlCollection.setOnClick(forGoldButton, new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CRYSTALS(),
                    TextConstants.OK(), TextConstants.CLOSE(), new IOpenBankClick(myClick), new ICloseClick(assistant, false)));
            }

            // The grid is rebuilt from needResourceIds on every change and parented under the
            // footer at its origin.
            GameObject.Destroy(resourceGrid);
            resourceGrid = ControlHelper.createResourceGrid(needResourceIds);
            NGUITools.AddChildWithoutInstantiating(footer, resourceGrid);
            resourceGrid.transform.localPosition = new Vector3(0, 0);

            // Labels are found by the resource id plus "Have" or "Need". A need above the city's
            // stored amount is shown in red, otherwise in white.
            foreach (int resourceId in needRes.Keys.ToArray())
            {
                UILabel haveLabel = ControlCollection.getControlChildByName(resourceGrid, resourceId.ToString() + "Have").GetComponent<UILabel>();
                UILabel needLabel = ControlCollection.getControlChildByName(resourceGrid, resourceId.ToString() + "Need").GetComponent<UILabel>();

                CommonConstants.Items resourceItem = CommonConstants.items.get(resourceId);
                int have = GameState.currentCity.getStoredResource(resourceItem);
                
                int need = needRes[resourceId];
                if (need > have)
                {
                    needLabel.color = CommonHelper.convertColor(255, 0, 0);
                }
                else
                {
                    needLabel.color = CommonHelper.convertColor(255, 255, 255);
                }

                haveLabel.text = have.ToString();
                needLabel.text = need.ToString();
            }
        }
    }
}
