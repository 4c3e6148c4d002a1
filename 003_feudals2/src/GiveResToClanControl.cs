/*
 * Drives a screen for choosing amounts of seven resources, each on its own card with a scrollbar,
 * to send to GameState.targetCity. The constructor resolves every widget once. show resets the
 * header, recipient text, scrollbars and chosen counts, disables the send button and then calls
 * update. update refills selectedResource with the current holdings as upper bounds, and lets a
 * card take input only when that holding is nonzero. changeCount turns one card's scrollbar
 * fraction into a whole count, and enables the send button only while at least one resource has a
 * positive count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace feudals2
{
    /// <summary>
    /// All seven resource cards share one layout: a scrollbar value label, a full-count label and a
    /// chosen-count label, each looked up by the same child name inside its card.
    /// </summary>
    class GiveResToClanControl : Control
    {
        /// <summary>
        /// The header is a shared object found by name rather than under this screen, so hide
        /// switches it off explicitly.
        /// </summary>
        GameObject header;
        UILabel headerTitle;
        UILabel headerTab;

        /// <summary>
        /// changeCount also compares these card objects' names to pick the resource key, so
        /// renaming a card object changes which entry it updates.
        /// </summary>
        GameObject bloodCard;
        GameObject crystalCard;
        GameObject yellowCard;
        GameObject blueCard;
        GameObject greenCard;
        GameObject whiteCard;
        GameObject blackCard;

        GameObject footer;
        
        /// <summary>
        /// changeCount parses the text of these scrollbar value labels as a fraction of the card's
        /// maximum.
        /// </summary>
        UIScrollbarLabel bloodScrollLabel;
        UIScrollbarLabel crystalScrollLabel;
        UIScrollbarLabel yellowScrollLabel;
        UIScrollbarLabel blueScrollLabel;
        UIScrollbarLabel greenScrollLabel;
        UIScrollbarLabel whiteScrollLabel;
        UIScrollbarLabel blackScrollLabel;

        /// <summary>
        /// These labels show the full available amount of each resource and are refreshed by
        /// initSelectedCount on every update.
        /// </summary>
        UILabel maxBlood;
        UILabel maxCrystal;
        UILabel maxYellow;
        UILabel maxBlue;
        UILabel maxGreen;
        UILabel maxWhite;
        UILabel maxBlack;

        /// <summary>
        /// These labels show the whole number chosen per resource; show resets all of them to zero
        /// and changeCount rewrites one at a time.
        /// </summary>
        public UILabel chosenBlood;
        public UILabel chosenCrystal;
        public UILabel chosenYellow;
        public UILabel chosenBlue;
        public UILabel chosenGreen;
        public UILabel chosenWhite;
        public UILabel chosenBlack;

        /// <summary>
        /// The send button's collider is on only while some chosen count is above zero, so it
        /// cannot be clicked with an empty selection.
        /// </summary>
        GameObject sendButt;

        /// <summary>
        /// Shows the target city's name followed by its cell coordinates, as in "Keep (12:7)".
        /// </summary>
        UILabel recipient;

        /// <summary>
        /// Keys are 2006 for the blood card, 2001 for the crystal card, and 1 to 5 for the yellow,
        /// blue, green, white and black cards. Each entry holds the maximum available and the count
        /// chosen so far.
        /// </summary>
        private Dictionary<int, SelectedResourceElement> selectedResource;

        public GiveResToClanControl()
        {
            // Every widget is resolved once so that show, update and changeCount work from cached
            // references. The dictionary is created only here and is later cleared and refilled,
            // never replaced.
            selectedResource = new Dictionary<int, SelectedResourceElement>();

            // cntrl is set first because the footer lookup and its move at the end of the
            // constructor both read it.
            cntrl = ControlCollection.getInstance().getNamedGO(CommonConstants.GIVE_RES_TO_CLAN);
            
            header = ControlCollection.getInstance().getNamedGO(CommonConstants.HEADER_1);
            headerTitle = ControlCollection.getControlChildByName(header, CommonConstants.TITLE).GetComponent<UILabel>();
            headerTab = ControlCollection.getControlChildByName(header, CommonConstants.TAB_1_TEXT).GetComponent<UILabel>();

            bloodCard = getChildByName(CommonConstants.BLOOD_CARD);
            crystalCard = getChildByName(CommonConstants.CRYSTAL_CARD);
            yellowCard = getChildByName(CommonConstants.YELLOW_CARD);
            blueCard = getChildByName(CommonConstants.BLUE_CARD);
            greenCard = getChildByName(CommonConstants.GREEN_CARD);
            whiteCard = getChildByName(CommonConstants.WHITE_CARD);
            blackCard = getChildByName(CommonConstants.BLACK_CARD);

            sendButt = getChildByName(CommonConstants.BUTTON);

            recipient = getChildByName(CommonConstants.RECIPIENT).GetComponent<UILabel>();
            
            // Every card must contain children named by SCROLL_VALUE, FULL_COUNT and CHOSEN_COUNT,
            // or GetComponent is called on a missing child.
            bloodScrollLabel = ControlCollection.getControlChildByName(bloodCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            crystalScrollLabel = ControlCollection.getControlChildByName(crystalCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            yellowScrollLabel = ControlCollection.getControlChildByName(yellowCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            blueScrollLabel = ControlCollection.getControlChildByName(blueCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            greenScrollLabel = ControlCollection.getControlChildByName(greenCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            whiteScrollLabel = ControlCollection.getControlChildByName(whiteCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            blackScrollLabel = ControlCollection.getControlChildByName(blackCard, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();

            maxBlood = ControlCollection.getControlChildByName(bloodCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            maxCrystal = ControlCollection.getControlChildByName(crystalCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            maxYellow = ControlCollection.getControlChildByName(yellowCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            maxBlue = ControlCollection.getControlChildByName(blueCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            maxGreen = ControlCollection.getControlChildByName(greenCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            maxWhite = ControlCollection.getControlChildByName(whiteCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();
            maxBlack = ControlCollection.getControlChildByName(blackCard, CommonConstants.FULL_COUNT).GetComponent<UILabel>();

            chosenBlood = ControlCollection.getControlChildByName(bloodCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            chosenCrystal = ControlCollection.getControlChildByName(crystalCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            chosenYellow = ControlCollection.getControlChildByName(yellowCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            chosenBlue = ControlCollection.getControlChildByName(blueCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            chosenGreen = ControlCollection.getControlChildByName(greenCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            chosenWhite = ControlCollection.getControlChildByName(whiteCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            chosenBlack = ControlCollection.getControlChildByName(blackCard, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();
            
            footer = ControlCollection.getControlChildByName(cntrl, CommonConstants.FOOTER);
            // Moves the footer toward the screen bottom, offset by the screen root's local y
            // position.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        }

        /// <summary>
        /// Hides every other control, fills the header texts, then resets the form, so each opening
        /// starts with nothing selected.
        /// </summary>
        public override void show(IClick myClick, IClick parentClick)
        {
            ControlHelper.hideAllControls();
            NGUITools.SetActive(header, true);
            NGUITools.SetActive(headerTab.gameObject, true);
            headerTab.text = TextConstants.CHOISE_STUFF();
            headerTitle.text = TextConstants.TELEPORT_STUFF();

            base.show(myClick, parentClick);
            
            // This reads GameState.targetCity, so that field must be set before show runs.
            recipient.text = GameState.targetCity.name + " (" + GameState.targetCity.cellCoordinates.x +
                ":" + GameState.targetCity.cellCoordinates.y + ")";

            // Each card gets a fresh change handler built from this control and that same card
            // object, matching the GameObject parameter that changeCount takes.
            bloodScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, bloodCard));
            crystalScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, crystalCard));
            yellowScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, yellowCard));
            blueScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, blueCard));
            greenScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, greenCard));
            whiteScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, whiteCard));
            blackScrollLabel.setOnChangeScrollBar(new IChangeGiveResScrollBar(this, blackCard));

            chosenBlood.text = "0";
            chosenCrystal.text = "0";
            chosenYellow.text = "0";
            chosenBlue.text = "0";
            chosenGreen.text = "0";
            chosenWhite.text = "0";
            chosenBlack.text = "0";

            // The UIScrollBar component sits on the card object itself, not on its value child, so
            // both the scrollbar and the chosen label start at 0.
            bloodCard.GetComponent<UIScrollBar>().value = 0;
            crystalCard.GetComponent<UIScrollBar>().value = 0;
            yellowCard.GetComponent<UIScrollBar>().value = 0;
            blueCard.GetComponent<UIScrollBar>().value = 0;
            greenCard.GetComponent<UIScrollBar>().value = 0;
            whiteCard.GetComponent<UIScrollBar>().value = 0;
            blackCard.GetComponent<UIScrollBar>().value = 0;

            // The send button starts with the inactive image and its collider off until a positive
            // count is chosen.
            ControlCollection.setControlImage(sendButt, CommonConstants.BUTTON_SMALL_INACTIVE);
            sendButt.GetComponent<BoxCollider>().enabled = false;
            
            // update runs last so selectedResource holds fresh maxima before any scrollbar change
            // reaches changeCount.
            update();
        }

        /// <summary>
        /// Also turns off the shared header, which show turned on separately.
        /// </summary>
        public override void hide()
        {
            base.hide();
            NGUITools.SetActive(header, false);
        }

        /// <summary>
        /// Refreshes the maxima and card availability from current game state. It calls
        /// initSelectedCount, which drops any counts chosen before, and it reassigns the send click
        /// handler on every call.
        /// </summary>
        public override void update()
        {
            base.update();
            ControlHelper.selectBackCloseButton(header, this);
            initSelectedCount();
            
            // A zero holding switches off the card's foreground collider so its scrollbar takes no
            // touches. The same check repeats below for money and for gems 1 to 5.
            if (GameState.currentCity.StoredEssence == 0)
            {
                ControlCollection.getControlChildByName(bloodCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(bloodCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            if (GameState.currentUser.Money == 0)
            {
                ControlCollection.getControlChildByName(crystalCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(crystalCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            // A gem key absent from the gems dictionary counts as zero, so its card is disabled
            // instead of the lookup throwing.
            if ((GameState.currentCity.gems.ContainsKey(1) ? GameState.currentCity.gems[1] : 0) == 0)
            {
                ControlCollection.getControlChildByName(yellowCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(yellowCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            if ((GameState.currentCity.gems.ContainsKey(2) ? GameState.currentCity.gems[2] : 0) == 0)
            {
                ControlCollection.getControlChildByName(blueCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(blueCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            if ((GameState.currentCity.gems.ContainsKey(3) ? GameState.currentCity.gems[3] : 0) == 0)
            {
                ControlCollection.getControlChildByName(greenCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(greenCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            if ((GameState.currentCity.gems.ContainsKey(4) ? GameState.currentCity.gems[4] : 0) == 0)
            {
                ControlCollection.getControlChildByName(whiteCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(whiteCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            if ((GameState.currentCity.gems.ContainsKey(5) ? GameState.currentCity.gems[5] : 0) == 0)
            {
                ControlCollection.getControlChildByName(blackCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                ControlCollection.getControlChildByName(blackCard, CommonConstants.FOREGROUND).GetComponent<BoxCollider>().enabled = true;
            }

            // The give action is wrapped in ICloseClick built with this control.
            ControlCollection.setOnClick(sendButt, new ICloseClick(this, new IGiveResToClanClick(this)));
        }

        /// <summary>
        /// Rebuilds selectedResource from scratch, using each resource's current holding as
        /// maxCount and writing the same number to the matching max label, so the label and the
        /// entry agree. Clear must come first because Add throws on a duplicate key.
        /// </summary>
        private void initSelectedCount()
        {
            selectedResource.Clear();
            // 2006 pairs with the city's StoredEssence and 2001 with the user's Money. Keys 1 to 5
            // read the city's gems and default to 0 when a key is absent.
            SelectedResourceElement res = new SelectedResourceElement(2006, GameState.currentCity.StoredEssence);
            maxBlood.text = GameState.currentCity.StoredEssence.ToString();
            selectedResource.Add(2006, res);
            res = new SelectedResourceElement(2001, GameState.currentUser.Money);
            maxCrystal.text = GameState.currentUser.Money.ToString();
            selectedResource.Add(2001, res);
            res = new SelectedResourceElement(1, (GameState.currentCity.gems.ContainsKey(1)
                ? GameState.currentCity.gems[1] : 0));
            maxYellow.text = (GameState.currentCity.gems.ContainsKey(1)
                ? GameState.currentCity.gems[1] : 0).ToString();
            selectedResource.Add(1, res);
            res = new SelectedResourceElement(2, (GameState.currentCity.gems.ContainsKey(2)
                ? GameState.currentCity.gems[2] : 0));
            maxBlue.text = (GameState.currentCity.gems.ContainsKey(2)
                ? GameState.currentCity.gems[2] : 0).ToString();
            selectedResource.Add(2, res);
            res = new SelectedResourceElement(3, (GameState.currentCity.gems.ContainsKey(3)
                ? GameState.currentCity.gems[3] : 0));
            maxGreen.text = (GameState.currentCity.gems.ContainsKey(3)
                ? GameState.currentCity.gems[3] : 0).ToString();
            selectedResource.Add(3, res);
            res = new SelectedResourceElement(4, (GameState.currentCity.gems.ContainsKey(4)
                ? GameState.currentCity.gems[4] : 0));
            maxWhite.text = (GameState.currentCity.gems.ContainsKey(4)
                ? GameState.currentCity.gems[4] : 0).ToString();
            selectedResource.Add(4, res);
            res = new SelectedResourceElement(5, (GameState.currentCity.gems.ContainsKey(5)
                ? GameState.currentCity.gems[5] : 0));
            maxBlack.text = (GameState.currentCity.gems.ContainsKey(5)
                ? GameState.currentCity.gems[5] : 0).ToString();
            selectedResource.Add(5, res);
        }

        /// <summary>
        /// Takes one card and maps its name to the resource key. It then scales that key's maxCount
        /// by the scrollbar fraction, shows the rounded count, and scans all entries to decide the
        /// send button state.
        /// </summary>
        public void changeCount(GameObject card)
        {
            // If the name matches none of the seven cards, resId stays at 0, which is not a key,
            // so the lookup below throws KeyNotFoundException.
            int resId = 0;
            if (card.name == CommonConstants.BLOOD_CARD)
            {
                resId = 2006;
            }
            else if (card.name == CommonConstants.CRYSTAL_CARD)
            {
                resId = 2001;
            }
            else if (card.name == CommonConstants.YELLOW_CARD)
            {
                resId = 1;
            }
            else if (card.name == CommonConstants.BLUE_CARD)
            {
                resId = 2;
            }
            else if (card.name == CommonConstants.GREEN_CARD)
            {
                resId = 3;
            }
            else if (card.name == CommonConstants.WHITE_CARD)
            {
                resId = 4;
            }
            else if (card.name == CommonConstants.BLACK_CARD)
            {
                resId = 5;
            }

            SelectedResourceElement selectedRes = selectedResource[resId];
            UIScrollbarLabel currentCard = ControlCollection.getControlChildByName(card, CommonConstants.SCROLL_VALUE).GetComponent<UIScrollbarLabel>();
            UILabel chosenLabel = ControlCollection.getControlChildByName(card, CommonConstants.CHOSEN_COUNT).GetComponent<UILabel>();

            // The scrollbar text is parsed as a fraction: with maxCount 250 and text 0.4, the
            // count is Math.Round(100) = 100. Math.Round rounds halves to even, so maxCount 5 at
            // 0.5 gives 2.
            float count = float.Parse(currentCard.text);
            selectedRes.curCount = (int)Math.Round(selectedRes.maxCount * count);
            chosenLabel.text = selectedRes.curCount.ToString();

            // A single positive count among the seven entries enables sending. If every count is
            // zero, the button goes back to the inactive image and its collider is switched off.
            bool flag = false;
            foreach (SelectedResourceElement res in selectedResource.Values)
            {
                if (res.curCount > 0)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                ControlCollection.setControlImage(sendButt, CommonConstants.BUTTON_BLUE_SMALL);
                sendButt.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                ControlCollection.setControlImage(sendButt, CommonConstants.BUTTON_SMALL_INACTIVE);
                sendButt.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
