/*
 * Shows clan sciences in three header tabs, chosen by the category field. Category 1 lists every
 * science in the clan's science list as study cards. Category 2 lists researched sciences with
 * passive == 0 as ritual cards that cost essence to activate. Category 3 lists researched sciences
 * with passive == 1 as read-only effect cards. show() stores the category and calls update(),
 * which rebuilds the header tabs and the slider contents, then scrolls back to the top. All three
 * card builders instantiate the same cardPrefab and switch its children on or off. In the study
 * and ritual cards a member with rang below 10 whose post is not 3 loses the action button.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    class ClanScienceControl : AnimatedControlWithHeader
    {
        GameObject tab1, tab2, tab3;
        UILabel tabText1, tabText2, tabText3;
        UILabel title;
        UIScrollView scrollView;
        UIApexSlider slider;
        GameObject cardPrefab;
        /// <summary>
        /// Values other than 1, 2 or 3 match no switch case, leaving the slider empty and no tab
        /// selected.
        /// </summary>
        public int category = 1;

        public ClanScienceControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("ClanSciences");
            header = ControlCollection.getInstance().getNamedGO("Header3");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            tab1 = ControlCollection.getControlChildByName(header, "Tab1");
            tab2 = ControlCollection.getControlChildByName(header, "Tab2");
            tab3 = ControlCollection.getControlChildByName(header, "Tab3");
            tabText1 = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
            tabText2 = ControlCollection.getControlChildByName(header, "Tab2Text").GetComponent<UILabel>();
            tabText3 = ControlCollection.getControlChildByName(header, "Tab3Text").GetComponent<UILabel>();
            GameObject scrollBox = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scrollBox.GetComponent<UIScrollView>();
            slider = scrollBox.GetComponent<UIApexSlider>();

            cardPrefab = ControlCollection.getInstance().getNamedGO("ClanScienceCard");

            CommonHelper.aspectRatioResizePanel(scrollBox.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick, int category, int showType)
        {
            AnimatedControlWithHeader categoryClanControl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
            categoryClanControl.hide(1);

            this.category = category;

            // This three-argument show comes from the base class; update() is then called
            // explicitly so the slider reflects the category stored just above.
            show(myClick, parentClick, showType);

            update();
        }

        public override void update()
        {
            base.update();
            string[] tabNameList = { TextConstants.STUDYING(), TextConstants.RITUALS(), TextConstants.EFFECTS() };
            // The three handlers line up with the tab names by position: tab N reopens this
            // control with category N, and all of them pass the same 11 as their last argument.
            IClick[] clickList = { new IOpenClanScienceClick(parentClick, 1, 11), new IOpenClanScienceClick(parentClick, 2, 11), new IOpenClanScienceClick(parentClick, 3, 11) };
            ControlHelper.setHeader(header, TextConstants.CLAN_SCIENCES(), tabNameList, clickList);
            ControlHelper.selectBackCloseButton(header, this);
            slider.clear();
            slider.init();
            slider.indent = 20;
            Clan clan = GameState.currentUser.clan;
            // This is the full list the tabs filter; clan.unionScience holds the sciences the clan
            // already has, and the ritual and effect tabs keep only entries found in both.
            List<UnionScience> allScienceList = clan.ClanUnionSienceList;
            switch (category)
            {
                case 1:
                    ControlHelper.selectHeader(header, 1);
                    foreach (UnionScience science in allScienceList)
                    {
                        GameObject card = createCard(science);
                        // Block keys are "unionScience" plus the id, so a science with id 7 is
                        // keyed "unionScience7".
                        slider.addBlock(card, "unionScience" + science.id);
                    }
                    break;
                case 2:
                    ControlHelper.selectHeader(header, 2);
                    foreach (UnionScience science in allScienceList)
                    {
                        if (clan.unionScience.Contains(science) && science.passive == 0)
                        {
                            GameObject card = createRitualCard(science);
                            slider.addBlock(card, "unionScience" + science.id);
                        }
                    }
                    break;
                case 3:
                    ControlHelper.selectHeader(header, 3);
                    foreach (UnionScience science in allScienceList)
                    {
                        if (clan.unionScience.Contains(science) && science.passive == 1)
                        {
                            GameObject card = createEffectCard(science);
                            slider.addBlock(card, "unionScience" + science.id);
                        }
                    }
                    break;
            }
            // Resetting the position and drag amount puts a freshly built tab at its start instead
            // of keeping the scroll offset of the previous tab.
            scrollView.ResetPosition();
            scrollView.SetDragAmount(0, 0, false);
        }

        public GameObject createCard(UnionScience science)
        {
            GameObject card = (GameObject)Object.Instantiate(cardPrefab);
            // Idle means no science is in progress. When the clan is not idle, every study card is
            // locked with the queue-not-empty message unless it is the one in progress.
            bool isIdle = GameState.currentUser.clan.progressUnionScience == null;

            Clan clan = GameState.currentUser.clan;
            int rang = -1;
            int post = -1;
            // If the user is not found among the members, rang and post stay -1, which passes the
            // rank test at the end and hides the action parts; with duplicate entries the last
            // match wins.
            foreach (Clan.Member member in clan.members)
            {
                if (member.userId == GameState.currentUser.id)
                {
                    rang = member.rang;
                    post = member.post;
                }
            }

            bool isMax = false;
            UnionScience currentScience;
            // For a science the clan already has, the card describes its next level; when
            // NextLevel is null the science is at its top level, so the card shows it as is and
            // marks it with the star.
            if (clan.unionScience.Contains(science))
            {
                currentScience = science.NextLevel;
                if (currentScience == null)
                {
                    currentScience = science;
                    isMax = true;
                }
            }
            else
            {
                currentScience = science;
            }

            GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
            GameObject lockImage = ControlCollection.getControlChildByName(card, "Lock");
            GameObject faq = ControlCollection.getControlChildByName(card, "FAQ");
            GameObject star = ControlCollection.getControlChildByName(card, "Star");
            UILabel level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
            GameObject description = ControlCollection.getControlChildByName(card, "Description");
            UILabel costLabel = ControlCollection.getControlChildByName(card, "Cost").GetComponent<UILabel>();
            GameObject costIcons = ControlCollection.getControlChildByName(card, "CostIcons");
            UILabel time = ControlCollection.getControlChildByName(card, "TimeLabel").GetComponent<UILabel>();
            GameObject timeIcon = ControlCollection.getControlChildByName(card, "TimeIcon");
            UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
            GameObject restriction = ControlCollection.getControlChildByName(card, "Restriction");
            GameObject button = ControlCollection.getControlChildByName(card, "StudyButton");
            GameObject progressFrame = ControlCollection.getControlChildByName(card, "ProgressFrame");
            UICountDown countDownSecond = ControlCollection.getControlChildByName(card, "Time").GetComponent<UICountDown>();
            UIProgress cardProgress = ControlCollection.getControlChildByName(card, "Progress").GetComponent<UIProgress>();

            ControlCollection.setControlImage(icon, currentScience.image);

            ControlCollection.setOnClick(faq, new IOpenFAQClick(6, science.type));

            level.text = currentScience.level + " " + TextConstants.LVL();
            if (isMax)
            {
                NGUITools.SetActive(star, true);
            }
            else
            {
                NGUITools.SetActive(star, false);
            }
            description.GetComponent<UILabel>().text = currentScience.description;
            string cost = string.Empty;
            // Costs of 1000 or less leave the label empty; larger ones are divided by 1000 and
            // suffixed with K, e.g. 25000 gives "25K".
            if (currentScience.costSilver > 1000) cost = currentScience.costSilver / 1000 + "K";
            costLabel.text = cost;
            // productivityAmount is truncated to an int and multiplied by 60 before formatting, so
            // 90 becomes 5400.
            string timeStr = CommonHelper.getOutputDuration((int)currentScience.productivityAmount * 60);
            time.text = timeStr;
            name.text = currentScience.name;
            // The click is bound to the science the card was built for, not to the next-level
            // object shown on the card.
            ControlCollection.setOnClick(button, new IStartUnionScienceClick(science));

            // A science that is owned or in progress is checked against the restrictions of the
            // level being shown; an unresearched one is checked against its own.
            bool isReaearched = clan.unionScience.Contains(science) || clan.progressUnionScience == science;
            List<UnionScience.Restriction> currentRestrictionList = new List<UnionScience.Restriction>();
            if (isReaearched)
                currentRestrictionList = currentScience.checkRestrictions();
            else
                currentRestrictionList = science.checkRestrictions();

            bool hasRestriction = false;

            // The button is offered only when there are no restrictions and nothing is in
            // progress; any other case locks the icon and shows a reason instead.
            if ((currentRestrictionList == null || currentRestrictionList.Count == 0) && isIdle)
            {
                NGUITools.SetActive(button, true);
                NGUITools.SetActive(restriction, false);
                NGUITools.SetActive(lockImage, false);
                ControlCollection.setLockControlGray(icon, false);
            }
            else
            {
                hasRestriction = true;
                NGUITools.SetActive(button, false);
                NGUITools.SetActive(lockImage, true);
                ControlCollection.setLockControlGray(icon, true);

                string restrictionText = string.Empty;
                // When another science is in progress, that is the only reason shown, even if
                // restrictions also exist.
                if (!isIdle)
                {
                    restrictionText = TextConstants.RITE_QUEUE_NOT_EMPTY();
                }
                else
                {
                    restrictionText = TextConstants.SCIENCE_RESTRICTION_TEXT() + " ";
                    // Only the first restriction is described. Indexing [0] is reached only when
                    // idle, and the outer condition then guarantees a non-null, non-empty list.
                    // Only restriction type 6, a required science, adds the needed science's name
                    // and level.
                    UnionScience.Restriction restriction1 = currentRestrictionList[0];
                    if (restriction1.type == 6)
                    {
                        // The required science is looked up in the global GameState.unionScience
                        // by needUnionScienceId; if that yields null, only the generic restriction
                        // text is shown.
                        UnionScience science1 = GameState.unionScience[restriction1.needUnionScienceId];
                        if (science1 != null)
                        {
                            restrictionText = restrictionText + science1.name + " " + string.Format(TextConstants.TH_LEVEL(), science1.level) + " \\n";
                        }
                    }
                }

                restriction.GetComponent<UILabel>().text = restrictionText;
                NGUITools.SetActive(restriction, true);
            }

            // The affordability check runs only for unrestricted cards. The clan hall's stored
            // silver, when a hall exists, replaces the clan's own silver figure. The cost label
            // turns dark when affordable and red, with a not-enough-resources message, when it is
            // not.
            if (!hasRestriction)
            {
                float clanSilver = GameState.currentUser.clan.clanSilver;
                if (GameState.currentUser.clanHall != null) clanSilver = GameState.currentUser.clanHall.StoredSilver;
                if (currentScience.costSilver <= clanSilver)
                {
                    costLabel.color = CommonHelper.convertColor(48, 18, 07);
                    NGUITools.SetActive(button, true);
                    NGUITools.SetActive(restriction, false);
                }
                else
                {
                    costLabel.color = CommonHelper.convertColor(200, 0, 0);
                    NGUITools.SetActive(button, false);
                    NGUITools.SetActive(restriction, true);
                    restriction.GetComponent<UILabel>().text = TextConstants.NOT_ENOUGH_RESOURSE();
                }
            }

            // The isIdle test comes first so progressUnionScience is never dereferenced while
            // null; the in-progress science is matched by id and gets a progress bar instead of
            // its description and button.
            if (!isIdle && GameState.currentUser.clan.progressUnionScience.id == science.id)
            {
                NGUITools.SetActive(description, false);
                NGUITools.SetActive(restriction, false);
                NGUITools.SetActive(button, false);
                NGUITools.SetActive(progressFrame, true);

                // Start and finish are in seconds while CurrentLocalTime is compared against start
                // times 1000. Example: start 1000, finish 1600, local time 1300000 gives full 600,
                // passed (1300000 - 1000000) / 1000 = 300, and a countdown of 300.
                cardProgress.full = (int)(GameState.currentUser.clan.progressFinishTime - GameState.currentUser.clan.progressStartTime);
                cardProgress.passed = (int)(ServerTimer.CurrentLocalTime - GameState.currentUser.clan.progressStartTime * 1000) / 1000;
                countDownSecond.time = cardProgress.full - cardProgress.passed;
                countDownSecond.start();
                cardProgress.start();
            }

            // This runs after the silver check, which can re-enable the button for a top-level
            // science, so maxed or restricted cards end up without it.
            if (isMax || hasRestriction)
            {
                NGUITools.SetActive(button, false);
            }

            // The rank gate comes last so it overrides everything set above, including the
            // progress state. It hides the button, time and cost and shows the clan-science
            // restriction text.
            if (rang < 10 && post != 3)
            {
                NGUITools.SetActive(button, false);
                NGUITools.SetActive(timeIcon, false);
                NGUITools.SetActive(time.gameObject, false);
                NGUITools.SetActive(costLabel.gameObject, false);
                NGUITools.SetActive(costIcons, false);
                NGUITools.SetActive(restriction, true);
                restriction.GetComponent<UILabel>().text = TextConstants.CLAN_SCINCE_RESTRICTION();
            }
            return card;
        }

        /// <summary>
        /// Builds a ritual card for an owned active science. It reuses the study card prefab, swaps
        /// the cost icon to "ic_blood", prices activation in essence and labels the button
        /// Activate.
        /// </summary>
        public GameObject createRitualCard(UnionScience science)
        {
            GameObject card = (GameObject)Object.Instantiate(cardPrefab);

            Clan clan = GameState.currentUser.clan;

            GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
            GameObject star = ControlCollection.getControlChildByName(card, "Star");
            UILabel level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
            GameObject description = ControlCollection.getControlChildByName(card, "Description");
            UILabel costLabel = ControlCollection.getControlChildByName(card, "Cost").GetComponent<UILabel>();
            GameObject costIcons = ControlCollection.getControlChildByName(card, "CostIcons");
            UILabel time = ControlCollection.getControlChildByName(card, "TimeLabel").GetComponent<UILabel>();
            UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
            GameObject restriction = ControlCollection.getControlChildByName(card, "Restriction");
            GameObject button = ControlCollection.getControlChildByName(card, "StudyButton");
            GameObject buttonLabel = ControlCollection.getControlChildByName(button, "Label");
            GameObject progressFrame = ControlCollection.getControlChildByName(card, "ProgressFrame");
            UICountDown countDownSecond = ControlCollection.getControlChildByName(card, "Time").GetComponent<UICountDown>();
            UIProgress cardProgress = ControlCollection.getControlChildByName(card, "Progress").GetComponent<UIProgress>();

            int rang = -1;
            int post = -1;
            foreach (Clan.Member member in clan.members)
            {
                if (member.userId == GameState.currentUser.id)
                {
                    rang = member.rang;
                    post = member.post;
                }
            }

            ControlCollection.setControlImage(icon, science.image);
            level.text = science.level + " " + TextConstants.LVL();
            // Unlike the study card, the star here is decided by isLastLevel() on the science
            // itself rather than by a missing NextLevel.
            if (science.isLastLevel())
            {
                NGUITools.SetActive(star, true);
            }
            else
            {
                NGUITools.SetActive(star, false);
            }
            description.GetComponent<UILabel>().text = science.description;

            string cost = string.Empty;
            // Same thousands format as the study card: activation costs above 1000 show as
            // thousands with K, smaller ones leave the label empty.
            if (science.activateEssence > 1000) cost = science.activateEssence / 1000 + "K";
            costLabel.text = cost;
            string timeStr = CommonHelper.getOutputDuration((int)science.activateAmount * 60);
            time.text = timeStr;
            name.text = science.name;
            ControlCollection.setControlImage(costIcons, "ic_blood");
            // UILocalize is disabled so it does not replace the Activate text set on the next line
            // with the prefab's localized label.
            buttonLabel.GetComponent<UILocalize>().enabled = false;
            buttonLabel.GetComponent<UILabel>().text = TextConstants.ACTIVATE();
            ControlCollection.setOnClick(button, new IActivateUnionScienceClick(science));

            // As with silver on study cards, the clan hall's stored essence takes the place of the
            // clan's own essence whenever a hall exists.
            float clanEssence = GameState.currentUser.clan.clanEssence;
            if (GameState.currentUser.clanHall != null) clanEssence = GameState.currentUser.clanHall.StoredEssence;
            if (science.activateEssence <= clanEssence)
            {
                costLabel.color = CommonHelper.convertColor(48, 18, 07);
                NGUITools.SetActive(button, true);
                NGUITools.SetActive(restriction, false);
            }
            else
            {
                costLabel.color = CommonHelper.convertColor(200, 0, 0);
                NGUITools.SetActive(button, false);
                NGUITools.SetActive(restriction, true);
                restriction.GetComponent<UILabel>().text = TextConstants.NOT_ENOUGH_RESOURSE();
            }

            // activeUnionScience maps a running ritual to a pair whose First and Second serve as
            // start and finish in seconds; the progress math is the same as on the study card.
            if (GameState.currentUser.clan.activeUnionScience.ContainsKey(science))
            {
                NGUITools.SetActive(description, false);
                NGUITools.SetActive(restriction, false);
                NGUITools.SetActive(button, false);
                NGUITools.SetActive(progressFrame, true);
                cardProgress.full = (int)(GameState.currentUser.clan.activeUnionScience[science].Second - GameState.currentUser.clan.activeUnionScience[science].First);
                cardProgress.passed = (int)(ServerTimer.CurrentLocalTime - GameState.currentUser.clan.activeUnionScience[science].First * 1000) / 1000;
                countDownSecond.time = cardProgress.full - cardProgress.passed;
                countDownSecond.start();
                cardProgress.start();
            }

            // For rituals the rank gate only hides the button; cost, time and any restriction text
            // stay visible.
            if (rang < 10 && post != 3)
            {
                NGUITools.SetActive(button, false);
            }
            return card;
        }

        /// <summary>
        /// Builds a display-only card for an owned passive science. It shows icon, level, star,
        /// name and description and hides every cost, time, button, restriction and progress
        /// element of the shared prefab.
        /// </summary>
        public GameObject createEffectCard(UnionScience science)
        {
            GameObject card = (GameObject)Object.Instantiate(cardPrefab);
            GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
            GameObject star = ControlCollection.getControlChildByName(card, "Star");
            UILabel level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
            GameObject description = ControlCollection.getControlChildByName(card, "Description");
            GameObject costLabel = ControlCollection.getControlChildByName(card, "Cost");
            GameObject time = ControlCollection.getControlChildByName(card, "TimeLabel");
            GameObject costIcons = ControlCollection.getControlChildByName(card, "CostIcons");
            GameObject timeIcon = ControlCollection.getControlChildByName(card, "TimeIcon");
            UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
            GameObject restriction = ControlCollection.getControlChildByName(card, "Restriction");
            GameObject button = ControlCollection.getControlChildByName(card, "StudyButton");
            GameObject progressFrame = ControlCollection.getControlChildByName(card, "ProgressFrame");

            ControlCollection.setControlImage(icon, science.image);
            level.text = science.level + " " + TextConstants.LVL();
            if (science.isLastLevel())
            {
                NGUITools.SetActive(star, true);
            }
            else
            {
                NGUITools.SetActive(star, false);
            }
            description.GetComponent<UILabel>().text = science.description;
            NGUITools.SetActive(costLabel, false);
            NGUITools.SetActive(time, false);
            NGUITools.SetActive(button, false);
            NGUITools.SetActive(restriction, false);
            NGUITools.SetActive(progressFrame, false);
            NGUITools.SetActive(costIcons, false);
            NGUITools.SetActive(timeIcon, false);
            name.text = science.name;
            return card;
        }
    }
}
