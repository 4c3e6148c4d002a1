/*
 * Drives the clan treasury screen by binding its labels, progress bars, tax slider and footer
 * widgets once, then redrawing them from the current user's clan state. show hides the sibling
 * clan and treasury screens and picks a two-tab or three-tab header, depending on whether the clan
 * has a hall with carriage capacity. It then hooks the slider to a change handler and raises a
 * wait spinner. update redraws the resource bars, tax and footer, then lowers that spinner. select
 * turns the slider position into a whole tax percentage and rebinds the save, plus and minus
 * buttons with it.
 */
using UnityEngine;

namespace feudals2
{
    public class PublicPurseControl : AnimatedControlWithHeader
    {
        private const int MAX_RES_VIRT_STORAGE_SILVER = 4000000;
        /// <summary>
        /// Fixed bar maximum used for all five resource bars, silver included, when the clan has no
        /// hall; it is also written into the capacity label.
        /// </summary>
        private const int MAX_RES_VIRT_STORAGE_OTHER = 1000000;

        /// <summary>
        /// header3 carries three tabs and is used when the clan has a hall with carriage capacity;
        /// header2 carries two and covers the other cases.
        /// </summary>
        private GameObject header3;
        private GameObject header2;

        private UILabel blood;
        private UILabel crystal;
        private UILabel tax;
        private UILabel treasurer_depricated;
        private UILabel limit_depricated;
        private UILabel store_depricated;

        private GameObject changeLimit_depricated;

        private UIProgress foodProgress;
        private UILabel food;
        private UIProgress woodProgress;
        private UILabel wood;
        private UIProgress ironProgress;
        private UILabel iron;
        private UIProgress stoneProgress;
        private UILabel stone;
        private UIProgress silverProgress;
        private UILabel silver;


        private GameObject scrollBar;
        private UIScrollbarLabel scrollLabel;
        private GameObject plusButton;
        private GameObject minusButton;

        private UILabel capacity;
        /// <summary>
        /// Top of the tax scale in percent; the slider's 0..1 value maps to 0..(MAX_COUNT +
        /// MIN_COUNT), so a 30% tax puts the slider at 1.
        /// </summary>
        private float MAX_COUNT = 30;
        /// <summary>
        /// Never assigned here, so it stays 0, yet it enters every tax and step formula below.
        /// </summary>
        private float MIN_COUNT;

        private GameObject footer;
        private GameObject groupBox;
        private GameObject saveBtn;
        private GameObject explication;

        public PublicPurseControl()
        {
            // Every later child lookup is scoped to this root object, so the names used below must
            // exist beneath it.
            cntrl = ControlCollection.getInstance().getNamedGO("ClanPublicPurse");

            header3 = ControlCollection.getInstance().getNamedGO("Header3");
            header2 = ControlCollection.getInstance().getNamedGO("Header2");

            blood = ControlCollection.getControlChildByName(cntrl, "Blood").GetComponent<UILabel>();
            
            tax = ControlCollection.getControlChildByName(cntrl, "Tax").GetComponent<UILabel>();

            foodProgress = ControlCollection.getControlChildByName(cntrl, "FoodProgress").GetComponent<UIProgress>();
            food = ControlCollection.getControlChildByName(cntrl, "Food").GetComponent<UILabel>();

            woodProgress = ControlCollection.getControlChildByName(cntrl, "WoodProgress").GetComponent<UIProgress>();
            wood = ControlCollection.getControlChildByName(cntrl, "Wood").GetComponent<UILabel>();

            ironProgress = ControlCollection.getControlChildByName(cntrl, "IronProgress").GetComponent<UIProgress>();
            iron = ControlCollection.getControlChildByName(cntrl, "Iron").GetComponent<UILabel>();

            stoneProgress = ControlCollection.getControlChildByName(cntrl, "StoneProgress").GetComponent<UIProgress>();
            stone = ControlCollection.getControlChildByName(cntrl, "Stone").GetComponent<UILabel>();

            silverProgress = ControlCollection.getControlChildByName(cntrl, "SilverProgress").GetComponent<UIProgress>();
            silver = ControlCollection.getControlChildByName(cntrl, "Silver").GetComponent<UILabel>();

            scrollBar = ControlCollection.getControlChildByName(cntrl, "ScrollBar");
            scrollLabel = ControlCollection.getControlChildByName(cntrl, "ScrollLabel").GetComponent<UIScrollbarLabel>();
            plusButton = ControlCollection.getControlChildByName(cntrl, "Plus");
            minusButton = ControlCollection.getControlChildByName(cntrl, "Minus");

            capacity = ControlCollection.getControlChildByName(cntrl, "Capacity").GetComponent<UILabel>();

            footer = ControlCollection.getControlChildByName(cntrl, "Footer");
            groupBox = ControlCollection.getControlChildByName(cntrl, "GroupBox");
            saveBtn = ControlCollection.getControlChildByName(cntrl, "SaveBtn");
            explication = ControlCollection.getControlChildByName(cntrl, "Explication");
            footer = ControlCollection.getControlChildByName(cntrl, "Footer");
            // Runs once at construction, after footer is resolved, so the footer is placed here
            // rather than on each show.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        }

        public void show(IClick myClick, IClick parentClick, int showType)
        {
            // Hides the other clan and treasury screens before this one opens; CategoryClan gets
            // hide mode 1 and the other three get mode 2.
            AnimatedControlWithHeader purseGive = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("CategoryClan");
            purseGive.hide(1);
            AnimatedControlWithHeader statistics = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseGive");
            statistics.hide(2);
            AnimatedControlWithHeader purse = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseRequest");
            purse.hide(2);
            AnimatedControlWithHeader category = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseStatistics");
            category.hide(2);

            // header is assigned before base.show runs; a clan with hall id 0, or a hall with zero
            // carriage capacity, gets the two-tab header.
            if (GameState.currentUser.clan.clanHallId == 0 || GameState.currentUser.clanHall.carriageMax == 0)
            {
                header = header2;
                setHeader2();
            }
            else
            {
                header = header3;
                setHeader();
            }

            base.show(myClick, parentClick);

            // The tax slider's change listener is attached on each show, with this control handed
            // to it.
            scrollLabel.setOnChangeScrollBar(new IChangePublicPurseTaxScrollBar(this));
            scrollBar.GetComponent<UISlider>().enabled = true;
            // The spinner raised here is lowered only at the end of update, so it stays on screen
            // until an update runs.
            CommonHelper.showWaitSpinnerWindow();
        }

        public override void update()
        {
            base.update();
            // Tabs are rebuilt on each update, so changes in hall state or in the user's rank show
            // without reopening; here a negative hall id also counts as no hall.
            if (GameState.currentUser.clan.clanHallId <= 0 || GameState.currentUser.clanHall.carriageMax == 0)
            {
                setHeader2();
            }
            else
            {
                setHeader();
            }

            // Without a hall, the bars read the clan's own totals, cast to int, against the fixed
            // ceiling; e.g. 250000 food fills a quarter of the food bar.
            if (GameState.currentUser.clan.clanHallId <= 0)
            {
                foodProgress.full = MAX_RES_VIRT_STORAGE_OTHER;
                foodProgress.passed = (int) GameState.currentUser.clan.clanFood;
                food.text = foodProgress.passed.ToString();
                woodProgress.full = MAX_RES_VIRT_STORAGE_OTHER;
                woodProgress.passed = (int)GameState.currentUser.clan.clanWood;
                wood.text = woodProgress.passed.ToString();
                ironProgress.full = MAX_RES_VIRT_STORAGE_OTHER;
                ironProgress.passed = (int)GameState.currentUser.clan.clanIron;
                iron.text = ironProgress.passed.ToString();
                stoneProgress.full = MAX_RES_VIRT_STORAGE_OTHER;
                stoneProgress.passed = (int)GameState.currentUser.clan.clanStone;
                stone.text = stoneProgress.passed.ToString();
                silverProgress.full = MAX_RES_VIRT_STORAGE_OTHER;
                silverProgress.passed = (int)GameState.currentUser.clan.clanSilver;
                silver.text = silverProgress.passed.ToString();
                // Essence has no bar and is shown as a count followed by the unlimited note.
                blood.text = GameState.currentUser.clan.clanEssence + " (" + TextConstants.UNLIMITED() + ")";
                capacity.text = MAX_RES_VIRT_STORAGE_OTHER.ToString();
            }
            else
            {
                // With a hall, each bar reads the hall store's count for one item id against that
                // resource's own hall maximum.
                City hall = GameState.currentUser.clanHall;

                foodProgress.full = hall.MaxFood;
                foodProgress.passed = hall.store.get(CommonConstants.items[2005]);
                food.text = hall.store.get(CommonConstants.items[2005]).ToString();
                woodProgress.full = hall.MaxWood;
                woodProgress.passed = hall.store.get(CommonConstants.items[2002]);
                wood.text = hall.store.get(CommonConstants.items[2002]).ToString();
                ironProgress.full = hall.MaxIron;
                ironProgress.passed = hall.store.get(CommonConstants.items[2004]);
                iron.text = hall.store.get(CommonConstants.items[2004]).ToString();
                stoneProgress.full = hall.MaxStone;
                stoneProgress.passed = hall.store.get(CommonConstants.items[2003]);
                stone.text = hall.store.get(CommonConstants.items[2003]).ToString();
                silverProgress.full = hall.MaxSilver;
                silverProgress.passed = hall.store.get(CommonConstants.items[2008]);
                silver.text = hall.store.get(CommonConstants.items[2008]).ToString();
                blood.text = hall.store.get(CommonConstants.items[2006]) + " (" + TextConstants.UNLIMITED() + ")";
                // The capacity label shows the hall's food maximum, not a per-resource figure.
                capacity.text = hall.MaxFood.ToString();
            }

            tax.text = GameState.currentUser.clan.tax + "%";
            // Maps the integer tax into the slider's 0..1 range: with 30 and 0, a 15% tax gives 15
            // / 30 = 0.5; dividing by a float keeps the fraction.
            scrollBar.GetComponent<UISlider>().value = GameState.currentUser.clan.tax / (MAX_COUNT + MIN_COUNT);
            scrollBar.GetComponent<UISlider>().enabled = true;

            setFooter();
            CommonHelper.hideWaitSpinnerWindow();
        }

        private void setHeader2()
        {
            ControlHelper.selectBackCloseButton(header2, this);

            string[] headers = { TextConstants.PUBLIC_PURSE(), TextConstants.STATISTICS() };
            // The null click marks the tab for the screen already open; the statistics tab opens
            // its screen with parentClick and code 11.
            IClick[] clicks = { null, new IOpenPublicPurseStatisticsClick(parentClick, 11) };

            ControlHelper.setHeader(header2, TextConstants.CLAN_TREASURE(), headers, clicks);
            ControlHelper.selectHeader(header2, 1);
        }

        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header3, this);
			// If the member list is missing or lacks the current user, the method returns with
			// only the back/close button set, leaving header3's tabs as they were.
			if (GameState.currentUser.clan.dictMembers == null)
				return;

            if (!GameState.currentUser.clan.dictMembers.TryGetValue(GameState.currentUser.id, out Clan.Member user)) return;
            user = GameState.currentUser.clan.dictMembers[GameState.currentUser.id];

            string secondTitle;
            IClick secondClick;
            // Rank 10 or post 1 gets a tab to hand resources out, and everyone else gets a tab to
            // request them; post 1 is the post setFooter reads as the treasurer.
            if (user.rang == 10 || user.post == 1)
            {
                secondTitle = TextConstants.DELIVERY_RES();
                secondClick = new IOpenPublicPurseGiveClick(parentClick, 11);
            }
            else
            {
                secondTitle = TextConstants.INQUIRY_RES();
                secondClick = new IOpenPublicPurseRequestClick(parentClick, 11);
            }

            string[] headers = { TextConstants.PUBLIC_PURSE(), secondTitle, TextConstants.STATISTICS() };
            IClick[] clicks = { null, secondClick, new IOpenPublicPurseStatisticsClick(parentClick, 11) };

            ControlHelper.setHeader(header3, TextConstants.CLAN_TREASURE(), headers, clicks);
            ControlHelper.selectHeader(header3, 1);
        }


        private void setFooter()
        {
            // Footer children are looked up on every call rather than cached in the constructor.
            UILabel carriages = ControlCollection.getControlChildByName(footer, "Carriages").GetComponent<UILabel>();
            UILabel treasurer = ControlCollection.getControlChildByName(footer, "Treasurer").GetComponent<UILabel>();
            GameObject ChangeTreasurer = ControlCollection.getControlChildByName(footer, "ChangeTreasurer");
            GameObject mail = ControlCollection.getControlChildByName(footer, "Mail");

            // The clan member holding post 1, whose name fills the Treasurer label; null means
            // nobody holds the post.
            Clan.Member member = GameState.currentUser.clan.returnClanMemberByPost(1);

            // Only the clan leader or the post-1 member may move the tax slider and see the save
            // button; select can hide the button again when the tax is unchanged.
            if ((GameState.currentUser.clan.leaderId != GameState.currentUser.id) &&
                (member == null || member.userId != GameState.currentUser.id))
            {
                NGUITools.SetActive(scrollBar, false);
                NGUITools.SetActive(saveBtn, false);
            }
            else
            {
                NGUITools.SetActive(scrollBar, true);
                NGUITools.SetActive(saveBtn, true);
            }
            // Without a hall or carriage capacity, the carriage and treasurer group is hidden and
            // the explanatory panel shown instead.
            if (GameState.currentUser.clan.clanHallId <= 0 || GameState.currentUser.clanHall.carriageMax == 0)
            {
                NGUITools.SetActive(groupBox, false);
                NGUITools.SetActive(explication, true);
            }
            else
            {
                NGUITools.SetActive(explication, false);
                
                // Shown as current over maximum, e.g. "3 / 10".
                carriages.text = GameState.currentUser.clanHall.carriage + " / " + GameState.currentUser.clanHall.carriageMax;
                if (member != null)
                {
                    NGUITools.SetActive(mail, true);
                    // The mail button opens a dialog addressed to the post-1 member.
                    ControlCollection.setOnClick(mail, new IOpenDialogClick(member.userId));
                    treasurer.text = member.userName;
                }
                else
                {
                    NGUITools.SetActive(mail, false);
                    treasurer.text = TextConstants.NOT_ASSIGNED2();
                }
                // Only the leader can reassign the treasurer, through the clan list opened with
                // myClick and code 10.
                if (GameState.currentUser.clan.leaderId == GameState.currentUser.id)
                {
                    ControlCollection.setOnClick(ChangeTreasurer, new IOpenClanListClick(myClick, 10));
                    NGUITools.SetActive(ChangeTreasurer, true);
                }
                else
                {
                    NGUITools.SetActive(ChangeTreasurer, false);
                }
            }
        }

        public void select()
        {
            // The label text is parsed as a fraction, scaled by 30 and rounded, so "0.5" gives 15;
            // Math.Round sends halves to the even value, so 0.25 (7.5) gives 8, and text that does
            // not parse throws a FormatException.
            int newTax = (int) System.Math.Round((MAX_COUNT + MIN_COUNT) * float.Parse(scrollLabel.text));
            tax.text = newTax + "%";
            // The save button appears only when the chosen tax differs from the stored one.
            if (GameState.currentUser.clan.tax != newTax)
            {
                NGUITools.SetActive(saveBtn, true);
            }
            else
            {
                NGUITools.SetActive(saveBtn, false);
            }

            // The save click is rebuilt on every change so it carries the latest tax value and the
            // clan id.
            ControlCollection.setOnClick(saveBtn, new IChangeClanTaxClick(GameState.currentUser.clanId, newTax, saveBtn));

            // Each press moves the slider by 1 / (30 - 0 + 1) = 1/31, about 0.032 of its range;
            // minus uses the same step negated.
            ControlCollection.setOnClick(plusButton, new IPlusClick(scrollBar.GetComponent<UISlider>(), 1 / (MAX_COUNT - MIN_COUNT + 1)));
            ControlCollection.setOnClick(minusButton, new IPlusClick(scrollBar.GetComponent<UISlider>(), -1 / (MAX_COUNT - MIN_COUNT + 1)));
        }
    }
}
