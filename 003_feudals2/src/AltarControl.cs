/*
 * Drives the altar screen, where the player sets how much essence per hour the city spends and
 * sees the resulting blesses or damnations. show() finds the altar building, picks one of three
 * sliders by building level, and places the thumb from the city's current essence productivity.
 * changeEssence() converts the slider position back into a productivity value kept in a field;
 * sendProductivityChange() sends that value to the server. Every update() redraws the
 * given-essence progress bar and then shows either the bless cards or the damnation text,
 * depending on whether that productivity is zero.
 */
using System;
using System.Linq;
using UnityEngine;

namespace feudals2 
{
    /// <summary>
    /// Screen control whose root is the named "Altar" object; the header is a separate object that
    /// the class shows and hides itself.
    /// </summary>
    class AltarControl : Control 
    {
        private GameObject header;

        private GameObject blessPositive;
        private GameObject blessNegative;

        private GameObject sliderShort;
        private GameObject sliderMiddle;
        private GameObject sliderLong;

        private GameObject lockMiddle;
        private GameObject lockLong;

        private UILabel essenceCount;
        private UILabel spending;
        private UILabel essenceBlessed;
        private UILabel rewardTime;
        private UILabel crystalCount;
        private UILabel damnation;

        private UIProgress levelProgress;
        private GameObject takeReward;

        private UIScrollbarLabel scrollLabel;

        /// <summary>
        /// Slider tier, 1 to 3, set in show() from the altar level; changeEssence() uses it to pick
        /// the scroll mapping.
        /// </summary>
        private int altarType;


        /// <summary>
        /// Last slider position read from the scroll label, in the range 0.0 to 1.0; the setSlider
        /// methods map it to productivity.
        /// </summary>
        private float scrollCount;
        private UISlider slider;
        private GameObject thumb;

        /// <summary>
        /// Essence spent per hour as a positive number. It is the negation of the city's resource
        /// productivity, and zero means nothing is spent.
        /// </summary>
        private int productivity;
        /// <summary>
        /// Number of bless slots the altar level unlocks (1, 2 or 3); setBlesses() locks the card
        /// slots above it.
        /// </summary>
        private int blessCount;

        /// <summary>
        /// Resolves all child widgets once, so every lookup name must exist under the "Altar"
        /// object.
        /// </summary>
        public AltarControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("Altar");
            header = ControlCollection.getInstance().getNamedGO("Header2");

            //Control child
            blessPositive = getChildByName("BlessPositive");
            blessNegative = getChildByName("BlessNegative");

            sliderShort = getChildByName("SliderShort");
            sliderMiddle = getChildByName("SliderMiddle");
            sliderLong = getChildByName("SliderLong");

            lockMiddle = getChildByName("LockMiddle");
            lockLong = getChildByName("LockLong");

            essenceCount = getChildByName("EssenceCount").GetComponent<UILabel>();
            spending = getChildByName("Spending").GetComponent<UILabel>();
            essenceBlessed = getChildByName("EssenceBlessed").GetComponent<UILabel>();
            rewardTime = getChildByName("RewardTime").GetComponent<UILabel>();
            crystalCount = getChildByName("CrystalCount").GetComponent<UILabel>();
            damnation = getChildByName("Damnation").GetComponent<UILabel>();

            levelProgress = getChildByName("Panel").GetComponent<UIProgress>();
            // The same "Panel" object serves as both the progress bar and the clickable
            // take-reward area; setProgress() switches its collider.
            takeReward = getChildByName("Panel");

            scrollLabel = getChildByName("ScrollLabel").GetComponent<UIScrollbarLabel>();
        }

        public override void show(IClick myClick, IClick parentClick)
        {

            // Building type 33 is looked up here and again in setHeader(). Without it the screen
            // does not open and the other controls stay visible.
            ObjectPosition altar = CommonHelper.getBuildingInCityByType(33);
            if (altar == null)
            {
                return;
            }

            ControlHelper.hideAllControls();

            base.show();

            NGUITools.SetActive(header, true);
            setHeader();

            // From here on, moving the scroll bar calls back into changeEssence() through this
            // handler.
            scrollLabel.setOnChangeScrollBar(new IChangeAltarSlider(this));

            PostHelper.getUserBonuses();

            // The city stores essence use as a negative productivity for item 2006, so negating it
            // gives the positive spend rate that the slider maps.
            productivity = -GameState.currentCity.resProductivity.get(CommonConstants.items[2006]);

            int altarLevel = (int)altar.buildingLevel;

            // Level 14 and above gets the long slider (0 to 500), level 5 to 13 the middle one (0
            // to 250), and lower levels the short one (0 to 100). Each tier unlocks the matching
            // lock icons and bless count.
            if (altarLevel >= 14)
            {
                altarType = 3;

                NGUITools.SetActive(sliderShort, false);
                NGUITools.SetActive(sliderMiddle, false);
                NGUITools.SetActive(sliderLong, true);

                NGUITools.SetActive(lockMiddle, false);
                NGUITools.SetActive(lockLong, false);

                blessCount = 3;

                slider = sliderLong.GetComponent<UISlider>();
                setProductivityForLong();
            }
            else if (altarLevel >= 5)
            {
                altarType = 2;

                NGUITools.SetActive(sliderShort, false);
                NGUITools.SetActive(sliderMiddle, true);
                NGUITools.SetActive(sliderLong, false);

                NGUITools.SetActive(lockMiddle, false);
                NGUITools.SetActive(lockLong, true);

                blessCount = 2;

                slider = sliderMiddle.GetComponent<UISlider>();
                setProductivityForMiddle();
            }
            else
            {
                altarType = 1;

                NGUITools.SetActive(sliderShort, true);
                NGUITools.SetActive(sliderMiddle, false);
                NGUITools.SetActive(sliderLong, false);

                NGUITools.SetActive(lockMiddle, true);
                NGUITools.SetActive(lockLong, true);

                blessCount = 1;

                slider = sliderShort.GetComponent<UISlider>();
                setProductivityForShort();
            }
            
            essenceCount.text = TextConstants.ALL_ESSENCE_COLON() + GameState.currentCity.StoredEssence;
        }

        public override void hide()
        {
            base.hide();
            NGUITools.SetActive(header, false);
        }

        /// <summary>
        /// Runs every frame, so the progress bar, reward state and bless or damnation panel always
        /// reflect the current productivity field.
        /// </summary>
        public override void update()
        {
            base.update();
            ControlHelper.selectBackCloseButton(header, this);
            setProgress();

            // Zero productivity, whether set by show() or by moving the slider to 0, switches to
            // the damnation panel.
            if (productivity == 0)
            {
                setDemnation();
            }
            else
            {
                setBlesses();
            }
        }

        /// <summary>
        /// Changes only the local productivity and the spending label; nothing reaches the server
        /// until sendProductivityChange() is called.
        /// </summary>
        public void changeEssence()
        {
            scrollCount = float.Parse(scrollLabel.text);

            // An exact zero ends here without dividing by productivity, so the setSlider methods
            // below always see a nonzero position.
            if (scrollCount == 0)
            {
                spending.text = String.Format(TextConstants.NOT_SPENDING());
                productivity = 0;
                return;
            }

            switch (altarType)
            {
                case 1:
                    setSliderShort();
                    break;
                case 2:
                    setSliderMiddle();
                    break;
                case 3:
                    setSliderLong();
                    break;
            }
        }

        //  0.0 - 1.0;   0 - 100
        private void setSliderShort()
        {
            // Linear map of the whole slider onto 0 to 100, held within 1 to 99. For example,
            // 0.004 rounds to 0 and becomes 1, and 1.0 gives 100 and becomes 99. The lower bound
            // also keeps the stored-essence division below from dividing by zero.
            productivity = scrollToProductivity(scrollCount, 0, 100, 0.0f, 1.0f);

            if (productivity == 0)
            {
                productivity = 1;
            }

            if (productivity == 100)
            {
                productivity--;
            }

            spending.text = String.Format(TextConstants.ESSENCE_SPENDING_IN_HOUR(), productivity, GameState.currentCity.StoredEssence / productivity);
        }

        // + 0.0 - 0.53;   0 - 100
        // + 0.53 - 1.0;   100 - 250
        private void setSliderMiddle()
        {
            // Positions above 0.53 map onto 100 to 250, capped at 249; for example, 1.0 gives 100
            // + 150 = 250 and then 249. Positions at or below 0.53 map onto 0 to 100, with 0
            // raised to 1.
            if (scrollCount > 0.53f)
            {
                productivity = scrollToProductivity(scrollCount, 100, 150, 0.53f, 0.47f);

                if (productivity == 250)
                {
                    productivity--;
                }

                spending.text = String.Format(TextConstants.ESSENCE_SPENDING_IN_HOUR(), productivity, GameState.currentCity.StoredEssence / productivity);
            }
            else
            {
                productivity = scrollToProductivity(scrollCount, 0, 100, 0.0f, 0.53f);

                if (productivity == 0)
                {
                    productivity = 1;
                }

                spending.text = String.Format(TextConstants.ESSENCE_SPENDING_IN_HOUR(), productivity, GameState.currentCity.StoredEssence / productivity);
            }
        }

        // + 0.0 - 0.35;   0 - 100
        // + 0.35 - 0.69;   100 - 250
        // + 0.69 - 1.0;    250 - 500
        private void setSliderLong()
        {
            // Three linear segments. The 0.35 test gives 100 to 250 (for example, 0.5 gives 100 +
            // round(0.15 × 150 / 0.34) = 166) or 0 to 100 with a minimum of 1. Above 0.69 the
            // result is replaced by 250 to 500; for example, 0.8 gives 250 + round(0.11 × 250 /
            // 0.31) = 339, and 1.0 gives 500.
            if (scrollCount > 0.35f)
            {
                productivity = scrollToProductivity(scrollCount, 100, 150, 0.35f, 0.34f);
                spending.text = String.Format(TextConstants.ESSENCE_SPENDING_IN_HOUR(), productivity, GameState.currentCity.StoredEssence / productivity);
            }
            else
            {
                productivity = scrollToProductivity(scrollCount, 0, 100, 0.0f, 0.35f);

                if (productivity == 0)
                {
                    productivity = 1;
                }

                spending.text = String.Format(TextConstants.ESSENCE_SPENDING_IN_HOUR(), productivity, GameState.currentCity.StoredEssence / productivity);
            }

            if (scrollCount > 0.69f)
            {
                productivity = scrollToProductivity(scrollCount, 250, 250, 0.69f, 0.31f);
                spending.text = String.Format(TextConstants.ESSENCE_SPENDING_IN_HOUR(), productivity, GameState.currentCity.StoredEssence / productivity);
            }
        }

        private void setProductivityForShort()
        {
            // Inverse of the short mapping, used once in show() to place the thumb from the server
            // value.
            slider.value = productivityToScroll(productivity, 0, 100, 0.0f, 1.0f);
        }

        private void setProductivityForMiddle()
        {
            // Inverse of setSliderMiddle: below 100 uses the lower segment, and anything from 100
            // up uses the 0.53 to 1.0 segment.
            if (productivity < 100)
            {
                slider.value = productivityToScroll(productivity, 0, 100, 0.0f, 0.53f);
            }
            else
            {
                slider.value = productivityToScroll(productivity, 100, 150, 0.53f, 0.47f);
            }
        }

        private void setProductivityForLong()
        {
            // Segments are chosen as 250 to 499 upper, 101 to 249 middle, and everything else
            // lower. Exactly 100 lands on 0.35 either way, because the segments meet there.
            if (productivity < 500 && productivity >= 250)
            {
                slider.value = productivityToScroll(productivity, 250, 250, 0.69f, 0.31f);
            }
            else if (productivity < 250 && productivity > 100)
            {
                slider.value = productivityToScroll(productivity, 100, 150, 0.35f, 0.34f);
            }
            else
            {
                slider.value = productivityToScroll(productivity, 0, 100, 0.0f, 0.35f);
            }
        }

        /// <summary>
        /// Linear interpolation from a slider segment to a productivity segment. Math.Round uses
        /// round-half-to-even by default, so a result of exactly 0.5 rounds down to 0.
        /// </summary>
        private int scrollToProductivity(float scrollCount, int prodBegin, int prodSize, float scrollBegin, float scrollSize)
        {
            return prodBegin + (int)Math.Round((scrollCount - scrollBegin) * prodSize / scrollSize);
        }

        private float productivityToScroll(float productivity, int prodBegin, int prodSize, float scrollBegin, float scrollSize)
        {
            // Exact inverse of scrollToProductivity without rounding, so it can return positions
            // outside 0 to 1 for values past a segment's end.
            return scrollBegin + (productivity - prodBegin) * scrollSize / prodSize;
        }

        public void sendProductivityChange()
        {
            // The value is negated back into the city's sign convention before sending.
            if (productivity >= 0)
            {
                // send productivity - same fields different signs
                Action_WRAPPER_CITY_CHANGE_PRODUCTIVITY_ESSENCE.create(-productivity);
            }
        }

        /// <summary>
        /// Overload for open and locked cards; passing a null bonus is only valid for conditions 2
        /// and 3, because condition 1 reads bonus fields.
        /// </summary>
        private void setBless(GameObject blessCard, int condition)
        {
            setBless(blessCard, condition, null);
        }

        /// <summary>
        /// Condition 1 shows an active bless with its timer, 2 an open slot asking for more
        /// essence, and 3 a slot locked by altar level.
        /// </summary>
        private void setBless(GameObject blessCard, int condition, UserBonus bonus)
        {
            GameObject blessInfo = ControlCollection.getControlChildByName(blessCard, "Bless");
            GameObject blessClosed = ControlCollection.getControlChildByName(blessCard, "BlessClosed");
            GameObject blessLocked = ControlCollection.getControlChildByName(blessCard, "BlessLocked");

            UILabel description = ControlCollection.getControlChildByName(blessCard, "Description").GetComponent<UILabel>();
            UICountDown timer = ControlCollection.getControlChildByName(blessInfo, "Time").GetComponent<UICountDown>();

            switch (condition)
            {
                case 1:

                    NGUITools.SetActive(blessInfo, true);
                    NGUITools.SetActive(blessClosed, false);
                    NGUITools.SetActive(blessLocked, false);
                    
                    // Remaining seconds are expire minus server time; an expired bonus shows a
                    // zeroed timer and does not start it.
                    if (bonus.expire - ServerTimer.CurrentServerTimeInSecond > 0)
                    {
                        timer.time = bonus.expire - ServerTimer.CurrentServerTimeInSecond;
                        timer.onlyMinutes = false;
                        timer.start();
                    }
                    else
                    {
                        timer.time = 0;
                    }
                    break;

                case 2:

                    NGUITools.SetActive(blessInfo, false);
                    NGUITools.SetActive(blessClosed, true);
                    NGUITools.SetActive(blessLocked, false);

                    description.text = TextConstants.GIVE_MOAR_ESSENCE_TO_TAKE_BLESS();

                    break;

                case 3:

                    NGUITools.SetActive(blessInfo, false);
                    NGUITools.SetActive(blessClosed, false);
                    NGUITools.SetActive(blessLocked, true);

                    description.text = TextConstants.ALTAR_LEVEL_TOO_SMALL();

                    break;
            }


            // For an active bless this overwrites the description set in the switch with the
            // premium item's text, or clears it, and binds Refresh to this bonus id.
            if (bonus != null)
            {
                PremiumItem premItem = CommonHelper.premiumItemForUserBonus(bonus);
                if (premItem != null)
                {
                    description.text = premItem.description;
                }
                else {
                    description.text = string.Empty;                
                
                }


                GameObject refreshButton = ControlCollection.getControlChildByName(blessInfo, "Refresh");
                ControlCollection.setOnClick(refreshButton, new IRefreshAltarBonusClick(bonus.id));
            }
        }

        /// <summary>
        /// Active bonuses fill the cards from "Bless1" upward in the order the bonus dictionary
        /// enumerates them.
        /// </summary>
        private void setBlesses()
        {
            NGUITools.SetActive(blessNegative, false);
            NGUITools.SetActive(blessPositive, true);

            int openBless = 1;

            foreach (UserBonus bonus in GameState.currentUser.bonuses.Values)
            {
                if (bonus.notice == 1 && !bonus.stoped)
                {
                    GameObject bless = getChildByName("Bless" + openBless);

                    setBless(bless, 1, bonus);
                    openBless++;
                }
            }

            // Continues from the first unused card: slots up to blessCount show as open, and those
            // above it as locked. For example, with blessCount 2 and one active bonus, Bless2 is
            // open and Bless3 locked.
            for (; openBless <= 3; openBless++)
            {
                GameObject bless = getChildByName("Bless" + openBless);
                if (openBless > blessCount)
                {
                    setBless(bless, 3);
                }
                else
                {
                    setBless(bless, 2);
                }
            }
        }

        /// <summary>
        /// Rebuilds the damnation text every frame from unstopped bonuses whose notice is 2, each
        /// followed by a blank line.
        /// </summary>
        private void setDemnation()
        {
            NGUITools.SetActive(blessNegative, true);
            NGUITools.SetActive(blessPositive, false);

            damnation.text = TextConstants.DEMNATION_COLON() + "\n\n";

            foreach (UserBonus bonus in GameState.currentUser.bonuses.Values)
            {
                if (bonus.notice == 2 && !bonus.stoped)
                {
                    // Indexes the bonus-type dictionary directly, so every active damnation's type
                    // must be present there.
                    BonusType bonusType = GameState.dicBonusTypes[bonus.bonus.bonusType];
                    string desc = bonusType.description;

                    if (bonusType.descriptionPercents != null)
                    {
                        desc += "\n";

                        float percent = bonus.bonus.bonusAmount;
                        string descPercent = percent.ToString();

                        // A format containing "%" means the amount is a fraction shown as a
                        // percentage, and positive values get a "+". For example, 0.25 becomes
                        // "+25" and -0.5 becomes "-50".
                        if (bonusType.descriptionPercents.Contains("%"))
                        {
                            descPercent = (percent * 100).ToString();
                        }

                        if(percent > 0)
                        {
                            descPercent = "+" + descPercent;
                        }

                        desc += String.Format(bonusType.descriptionPercents, descPercent);
                    }

                    damnation.text += desc + "\n\n";
                }
            }
        }

        /// <summary>
        /// The bar has a fixed size of 2000, and the taken-reward click and estimated hours are
        /// derived from the city's given-essence counters.
        /// </summary>
        private void setProgress()
        {
            int storedEssence = GameState.currentCity.StoredGivenEssence;
            int hardBarrier = GameState.currentCity.MaxGivenEssenceHard;
            levelProgress.full = 2000;

            // With a hard barrier of 500 and 200 given, passed is 2000 - 500 + 200 = 1700, so the
            // bar reaches full exactly when the given essence meets the barrier.
            levelProgress.passed = 2000 - hardBarrier + storedEssence;



            // Below the barrier the panel's collider is off, so it cannot be clicked. Once the
            // barrier is reached the reward click handler is reattached on every update.
            if (storedEssence < hardBarrier)
            {
                essenceBlessed.text = String.Format(TextConstants.ESSENCE_GIVEN_COUNT(), storedEssence, hardBarrier);
                takeReward.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                essenceBlessed.text = TextConstants.LEVEL_UP_TAKE_REWARD();
                takeReward.GetComponent<BoxCollider>().enabled = true;
                ControlCollection.setOnClick(takeReward, new ITakeGivenEssenceRewardClick());
            }

            crystalCount.text = "1";

            if (productivity == 0)
            {
                rewardTime.text = string.Empty;
            }
            else
            {
                // Integer hours until the barrier, (barrier - given) / productivity; the zero
                // branch above avoids dividing by zero.
                rewardTime.text = String.Format(TextConstants.N_HOURS_BRACKETS(), (hardBarrier - storedEssence) / productivity);
            }
        }

        /// <summary>
        /// Builds a two-tab header. The info tab opens building info for the altar with argument
        /// 11, the altar tab has no click, and the altar tab is selected.
        /// </summary>
        private void setHeader()
        {

            string[] headerTexts = new string[]{
                TextConstants.INFO(),
                TextConstants.ALTAR()
             };

            ObjectPosition altar = CommonHelper.getBuildingInCityByType(33);

            IClick[] clicks = new IClick[]{
                    new IOpenBuildingInfoClick(this.myClick, altar, 11),
                    null
                };

            ControlHelper.setHeader(header, TextConstants.ALTAR(), headerTexts, clicks);
            ControlHelper.selectHeader(header, 2);
        }
    }
}
