/*
 * Lets a clan member pick amounts of five resources from the clan treasury to send to a chosen
 * member. `show` hides three sibling treasury views, builds the tabbed header, stores the target
 * member and opens a wait spinner, which `update` closes at its end. `update` fills the request
 * footer, the available amounts and the carriage label, zeroes all selections, rebuilds the
 * per-resource state from the available-amount labels and fills the slider with one card per
 * member. Each scrollbar change calls `changeCount`, which recomputes that card's amount and the
 * carriage count, then rebinds the send button with the current amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2
{
    class PublicPurseGiveControl : AnimatedControlWithHeader
    {
        private GameObject userCard;

        private UIScrollView scrollView;
        private UIApexSlider slider;

        private GameObject footer;

        /// <summary>
        /// Per-resource selection state keyed by resource code (2005 food, 2003 stone, 2002 wood,
        /// 2004 iron, 2008 silver). It is rebuilt on every `update`, and `changeCount` reads it.
        /// </summary>
        private Dictionary<int, SelectedResourceElement> selectedResource = new Dictionary<int, SelectedResourceElement>();

        private GameObject foodCard;
        private GameObject stoneCard;
        private GameObject woodCard;
        private GameObject ironCard;
        private GameObject silverCard;

        private UIScrollbarLabel foodScrollLabel;
        private UIScrollbarLabel stoneScrollLabel;
        private UIScrollbarLabel woodScrollLabel;
        private UIScrollbarLabel ironScrollLabel;
        private UIScrollbarLabel silverScrollLabel;

        private UILabel maxFood;
        private UILabel maxStone;
        private UILabel maxWood;
        private UILabel maxIron;
        private UILabel maxSilver;

        private GameObject requestFooter;
        private UILabel foodRequest;
        private UILabel stoneRequest;
        private UILabel woodRequest;
        private UILabel ironRequest;
        private UILabel silverRequest;
        private UILabel carriages;

        private GameObject denyButton;
        private GameObject sendButton;
        private UILabel sendCount;

        private UILabel chosenFood;
        private UILabel chosenStone;
        private UILabel chosenWood;
        private UILabel chosenIron;
        private UILabel chosenSilver;

        /// <summary>
        /// Member receiving the resources. A negative value makes `update` fall back to the first
        /// member in the clan dictionary.
        /// </summary>
        private int userId;

        public PublicPurseGiveControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("PublicPurseGive");
            header = ControlCollection.getInstance().getNamedGO("Header3");
            userCard = ControlCollection.getInstance().getNamedGO("PublicPurseUserCard");

            GameObject scrollView = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            this.scrollView = scrollView.GetComponent<UIScrollView>();
            slider = scrollView.GetComponent<UIApexSlider>();

            foodCard = getChildByName("FoodCard");
            stoneCard = getChildByName("StoneCard");
            woodCard = getChildByName("WoodCard");
            ironCard = getChildByName("IronCard");
            silverCard = getChildByName("SilverCard");

            foodScrollLabel = ControlCollection.getControlChildByName(foodCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            stoneScrollLabel = ControlCollection.getControlChildByName(stoneCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            woodScrollLabel = ControlCollection.getControlChildByName(woodCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            ironScrollLabel = ControlCollection.getControlChildByName(ironCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            silverScrollLabel = ControlCollection.getControlChildByName(silverCard, "ScrollValue").GetComponent<UIScrollbarLabel>();
            
            maxFood = ControlCollection.getControlChildByName(foodCard, "FullCount").GetComponent<UILabel>();
            maxStone = ControlCollection.getControlChildByName(stoneCard, "FullCount").GetComponent<UILabel>();
            maxWood = ControlCollection.getControlChildByName(woodCard, "FullCount").GetComponent<UILabel>();
            maxIron = ControlCollection.getControlChildByName(ironCard, "FullCount").GetComponent<UILabel>();
            maxSilver = ControlCollection.getControlChildByName(silverCard, "FullCount").GetComponent<UILabel>();

            requestFooter = getChildByName("CallHelpRes");
            foodRequest = getChildByName("FoodRequest").GetComponent<UILabel>();
            stoneRequest = getChildByName("StoneRequest").GetComponent<UILabel>();
            woodRequest = getChildByName("WoodRequest").GetComponent<UILabel>();
            ironRequest = getChildByName("IronRequest").GetComponent<UILabel>();
            silverRequest = getChildByName("SilverRequest").GetComponent<UILabel>();
            carriages = getChildByName("Carriages").GetComponent<UILabel>();

            denyButton = getChildByName("Deny");
            sendButton = getChildByName("Send");
            sendCount = getChildByName("SendCount").GetComponent<UILabel>();

            chosenFood = ControlCollection.getControlChildByName(foodCard, "ChosenCount").GetComponent<UILabel>();
            chosenStone = ControlCollection.getControlChildByName(stoneCard, "ChosenCount").GetComponent<UILabel>();
            chosenWood = ControlCollection.getControlChildByName(woodCard, "ChosenCount").GetComponent<UILabel>();
            chosenIron = ControlCollection.getControlChildByName(ironCard, "ChosenCount").GetComponent<UILabel>();
            chosenSilver = ControlCollection.getControlChildByName(silverCard, "ChosenCount").GetComponent<UILabel>();

            footer = ControlCollection.getControlChildByName(cntrl, "Footer");
            // Pins the footer to the screen bottom and resizes the scroll panel for aspect ratio
            // value 2.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
            CommonHelper.aspectRatioResizePanel(scrollView.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick, int userId, int showType)
        {
            // The other treasury views are hidden with argument 2 so only this one stays on
            // screen.
            AnimatedControlWithHeader purse = (AnimatedControlWithHeader) ControlCollection.getInstance().getNamedControl("ClanPublicPurse");
            purse.hide(2);
            AnimatedControlWithHeader request = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseRequest");
            request.hide(2);
            AnimatedControlWithHeader category = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("PublicPurseStatistics");
            category.hide(2);

            show(myClick, parentClick, showType);
            NGUITools.SetActive(header, true);
            setHeader();

            // The spinner opened below is closed at the end of `update`, so `update` must follow
            // `show`.
            this.userId = userId;

            CommonHelper.showWaitSpinnerWindow();
        }

        public override void update()
        {
            base.update();
            // Picks whichever member the dictionary enumerates first. `First` throws on an empty
            // member list.
            if (this.userId < 0)
            {
                this.userId = GameState.currentUser.clan.dictMembers.Values.First().userId;
            }
            // The indexer throws `KeyNotFoundException` when `userId` is not a clan member.
            Clan.Member userInfo = GameState.currentUser.clan.dictMembers[this.userId];

            // The request footer appears only when the target member has an entry in
            // `dictMemberCallHelpRes`.
            if (GameState.currentUser.clan.dictMemberCallHelpRes.ContainsKey(this.userId))
            {
                NGUITools.SetActive(requestFooter, true);
                Clan.MemberCallHelpRes memInfo = GameState.currentUser.clan.dictMemberCallHelpRes[this.userId];
                foodRequest.text = memInfo.food.ToString();
                woodRequest.text = memInfo.wood.ToString();
                ironRequest.text = memInfo.iron.ToString();
                stoneRequest.text = memInfo.stone.ToString();
                silverRequest.text = memInfo.silver.ToString();

            }
            else
            {
                NGUITools.SetActive(requestFooter, false);
            }

            City hall = GameState.currentUser.clanHall;

            // A `clanHallId` of 0 takes the available amounts from the clan totals; otherwise they
            // come from the hall's stored resources.
            if (GameState.currentUser.clan.clanHallId == 0)
            {
                maxFood.text = GameState.currentUser.clan.clanFood.ToString();
                maxWood.text = GameState.currentUser.clan.clanWood.ToString();
                maxStone.text = GameState.currentUser.clan.clanStone.ToString();
                maxSilver.text = GameState.currentUser.clan.clanSilver.ToString();
                maxIron.text = GameState.currentUser.clan.clanIron.ToString();
            }
            else
            {
                maxFood.text = hall.StoredFood.ToString();
                maxWood.text = hall.StoredWood.ToString();
                maxStone.text = hall.StoredStone.ToString();
                maxSilver.text = hall.StoredSilver.ToString();
                maxIron.text = hall.StoredIron.ToString();
            }

            // Shown as current over maximum, e.g. "3 / 10".
            carriages.text = GameState.currentUser.clanHall.carriage + " / " + GameState.currentUser.clanHall.carriageMax;
            // Zeroed because `changeCount` reads all five chosen labels back to compute the
            // carriage count and the send payload.
            chosenFood.text = "0";
            chosenWood.text = "0";
            chosenStone.text = "0";
            chosenIron.text = "0";
            chosenSilver.text = "0";
            sendCount.text = "0";

            // Must run after the max labels are set, since it parses their text into the maximum
            // counts.
            initSelectedCount();

            // Handlers are rebound on each update, each with its own card, so `changeCount` can
            // tell which resource moved.
            foodScrollLabel.setOnChangeScrollBar(new IChangePublicPurseGiveScrollBar(this, foodCard));
            stoneScrollLabel.setOnChangeScrollBar(new IChangePublicPurseGiveScrollBar(this, stoneCard));
            woodScrollLabel.setOnChangeScrollBar(new IChangePublicPurseGiveScrollBar(this, woodCard));
            ironScrollLabel.setOnChangeScrollBar(new IChangePublicPurseGiveScrollBar(this, ironCard));
            silverScrollLabel.setOnChangeScrollBar(new IChangePublicPurseGiveScrollBar(this, silverCard));

            // Scrollbars return to 0 to match the zeroed chosen labels.
            foodCard.GetComponent<UIScrollBar>().value = 0;
            woodCard.GetComponent<UIScrollBar>().value = 0;
            stoneCard.GetComponent<UIScrollBar>().value = 0;
            ironCard.GetComponent<UIScrollBar>().value = 0;
            silverCard.GetComponent<UIScrollBar>().value = 0;

            // Clearing first keeps repeated updates from adding a second set of member cards.
            slider.clear();
            slider.init();

            int number = 0;
            foreach (Clan.Member member in GameState.currentUser.clan.dictMembers.Values)
            {
                GameObject card = createUserCard(member, number);
                number++;
                slider.addBlock(card, member.userId.ToString());
            }
            CommonHelper.hideWaitSpinnerWindow();
        }

        private void setHeader()
        {
            // The second tab's title depends on the viewer: rank 10 or post 1 sees the delivery
            // title, anyone else the inquiry title.
            ControlHelper.selectBackCloseButton(header, this);

            string secondTitle;
            Clan.Member member = GameState.currentUser.clan.dictMembers[GameState.currentUser.id];
            if (member.rang == 10 || member.post == 1)
            {
                secondTitle = TextConstants.DELIVERY_RES();
            }
            else
            {
                secondTitle = TextConstants.INQUIRY_RES();
            }
            string[] headers = { TextConstants.PUBLIC_PURSE(), secondTitle, TextConstants.STATISTICS() };
            // The middle entry has no click; the outer tabs open the treasury and statistics views
            // with argument 11.
            IClick[] clicks = { new IOpenPublicPurseClick(parentClick, 11), null, new IOpenPublicPurseStatisticsClick(parentClick, 11) };

            ControlHelper.setHeader(header, TextConstants.CLAN_TREASURE(), headers, clicks);
            ControlHelper.selectHeader(header, 2);
        }

        /// <summary>
        /// Each element starts from the number parsed from its max label. `int.Parse` throws if
        /// that text is not a plain integer. Clearing first prevents duplicate-key errors from
        /// `Add` on later updates.
        /// </summary>
        private void initSelectedCount()
        {
            selectedResource.Clear();

            SelectedResourceElement elem = new SelectedResourceElement(2005, int.Parse(maxFood.text));
            selectedResource.Add(2005, elem);

            elem = new SelectedResourceElement(2003, int.Parse(maxStone.text));
            selectedResource.Add(2003, elem);

            elem = new SelectedResourceElement(2002, int.Parse(maxWood.text));
            selectedResource.Add(2002, elem);

            elem = new SelectedResourceElement(2004, int.Parse(maxIron.text));
            selectedResource.Add(2004, elem);

            elem = new SelectedResourceElement(2008, int.Parse(maxSilver.text));
            selectedResource.Add(2008, elem);
        }

        /// <summary>
        /// Called with the card whose scrollbar changed. An unknown card name leaves `resType` at
        /// 0, and the dictionary lookup then throws `KeyNotFoundException`.
        /// </summary>
        public void changeCount(GameObject card)
        {
            int resType = 0;
            if (card.name == "FoodCard")
            {
                resType = 2005;
            }
            else if (card.name == "StoneCard")
            {
                resType = 2003;
            }
            else if (card.name == "WoodCard")
            {
                resType = 2002;
            }
            else if (card.name == "IronCard")
            {
                resType = 2004;
            }
            else if (card.name == "SilverCard")
            {
                resType = 2008;
            }

            SelectedResourceElement elem = selectedResource[resType];
            UIScrollbarLabel scrollLabel = ControlCollection.getControlChildByName(card, "ScrollValue").GetComponent<UIScrollbarLabel>();
            UILabel control = ControlCollection.getControlChildByName(card, "ChosenCount").GetComponent<UILabel>();

            // The scroll label holds the bar position as a fraction. With `maxCount` 1000 and text
            // "0.25", `curCount` becomes 250.
            float value = float.Parse(scrollLabel.text);

            elem.curCount = (int)Math.Round(elem.maxCount * value);
            control.text = elem.curCount.ToString();

            // Read after the changed card's label was written, so the new amount is included
            // alongside the other four current selections.
            int[] choseRes = new int[] { int.Parse(chosenFood.text), int.Parse(chosenWood.text), int.Parse(chosenStone.text), int.Parse(chosenIron.text), int.Parse(chosenSilver.text) };

            int choseMax = 0;
            foreach (int counts in choseRes)
            {
                if (counts > choseMax)
                {
                    choseMax = counts;
                }
            }

            // One carriage load is the largest single selection divided by capacity, plus one.
            // With capacity 100, 250 gives 3 and 200 also gives 3 through integer division. Zero
            // is handled separately so an empty selection shows 0. A zero `CarriageCapacity`
            // throws `DivideByZeroException` on any non-zero selection.
            if (choseMax == 0)
            {
                sendCount.text = "0";
            }
            else
            {
                sendCount.text = (choseMax / GameState.currentUser.clanHall.CarriageCapacity + 1).ToString();
            }

            // Payload for the send click, with the amounts currently in the chosen labels.
            JSONObject obj = new JSONObject();
            obj.put("food", choseRes[0]);
            obj.put("wood", choseRes[1]);
            obj.put("stone", choseRes[2]);
            obj.put("iron", choseRes[3]);
            obj.put("silver", choseRes[4]);

            // Rebound on every change, so pressing send uses the amounts from the latest scroll
            // change. Until the first change, no click is bound here.
            ControlCollection.setOnClick(sendButton, new IClanGiveResourcesClick(userId, obj));
        }

        /// <summary>
        /// Clones the user-card template, named by user id so the slider block and the card share
        /// that key. The `number` argument is not used in the body.
        /// </summary>
        private GameObject createUserCard(Clan.Member userInfo, int number)
        {
            GameObject us = UnityEngine.Object.Instantiate(userCard) as GameObject;
            us.name = userInfo.userId.ToString();
            UILabel name = ControlCollection.getControlChildByName(us, "UserInfo").GetComponent<UILabel>();
            
            // The current target member gets the blue background with white text and black
            // outline. Members with a pending request get green with dark text and white outline.
            // Others keep the template look.
            if (userId == userInfo.userId)
            {
                ControlCollection.setControlImage(us, "treasury_insert_blue");
                name.color = CommonHelper.convertColor(255, 255, 255);
                name.effectColor = CommonHelper.convertColor(0, 0, 0);
            }
            else if (GameState.currentUser.clan.dictMemberCallHelpRes.ContainsKey(userInfo.userId))
            {
                ControlCollection.setControlImage(us, "treasury_insert_green");
                name.color = CommonHelper.convertColor(49, 29, 2);
                name.effectColor = CommonHelper.convertColor(255, 255, 255);
            }

            name.text = CommonHelper.getRomeNumerals(userInfo.rang) + " " + userInfo.userName;
            // Clicking a card reopens this view for that member with argument 12.
            ControlCollection.setOnClick(us, new IOpenPublicPurseGiveClick(parentClick, userInfo.userId, 12));
            return us;
        }
    }
}
