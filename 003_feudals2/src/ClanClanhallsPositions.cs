/*
 * Shows a scrolling list of clan halls as cards, one per entry in GameState.clanHalls, under a
 * tabbed header. show hides four sibling clan-attack panels, requests the clan hall list and opens
 * a wait spinner. update rebuilds the header and the cards from game state and closes that
 * spinner, so the spinner stays up until update runs. Each card is a copy of a template child,
 * filled in by createCard and stacked downward from a fixed start point.
 */
using System.Collections.Generic;

using UnityEngine;

namespace feudals2 {
    public class ClanClanhallsPositions : AnimatedControlWithHeader {
        /// <summary>
        /// Hidden template for each row; createCard clones it and does not show or change it.
        /// </summary>
        private GameObject recordCard;

        /// <summary>
        /// Cards made by the last update, kept so the next update can destroy them before building
        /// new ones.
        /// </summary>
        private List<GameObject> records = new List<GameObject>();
        /// <summary>
        /// Local position of the first card; later cards go below it.
        /// </summary>
        private Vector3 startPosition = new Vector3(0, 440);

        public ClanClanhallsPositions()
            : base() {
            cntrl = ControlCollection.getInstance().getNamedGO("ClanClanHallPositions");
            header = ControlCollection.getInstance().getNamedGO("Header4");
            recordCard = getChildByName("ClanClanHallPositionsCard");
        }

        /// <summary>
        /// The four sibling panels are hidden before base.show so that only this one is visible in
        /// the shared area.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, int showType) {
            AnimatedControlWithHeader c1 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAlliesAttacks");
            c1.hide(2);
            AnimatedControlWithHeader c2 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAttacksOnClanhall");
            c2.hide(2);
            AnimatedControlWithHeader c3 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAttacks");
            c3.hide(2);
            AnimatedControlWithHeader c4 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanAttacksOnClan");
            c4.hide(2);
            base.show(myClick, parentClick, showType);
            PostHelper.getAllClanhalls();
            CommonHelper.showWaitSpinnerWindow();
            ControlHelper.selectBackCloseButton(header, this);
        }

        /// <summary>
        /// Returns an inactive clone; the caller activates it, parents it and positions it.
        /// </summary>
        private GameObject createCard(City clanHall) {
            GameObject card = (GameObject)GameObject.Instantiate(recordCard);

            UILabel num = ControlCollection.getControlChildByName(card, "Num").GetComponent<UILabel>();
            UILabel clnHall = ControlCollection.getControlChildByName(card, "ClanHall").GetComponent<UILabel>();
            UILabel owner = ControlCollection.getControlChildByName(card, "Owner").GetComponent<UILabel>();
            UILabel coord = ControlCollection.getControlChildByName(card, "Coord").GetComponent<UILabel>();

            num.text = clanHall.id.ToString();
            clnHall.text = clanHall.name;

            string ownerString = clanHall.userName;
            // A clan hall with a clan gets a "[clanName] " prefix, so its owner text is never
            // empty even with no user name.
            if (clanHall.clanId > 0)
            {
                ownerString = "[" + clanHall.clanName + "] " + ownerString;
            }

            // Only a hall with no clan and an empty or null user name is shown as free.
            if (string.IsNullOrEmpty(ownerString))
            {
                owner.text = TextConstants.IS_FREE();
            }
            else
            {
                owner.text = ownerString;
            }

            coord.text = clanHall.cellCoordinates.x + ", " + clanHall.cellCoordinates.y;

            return card;
        }

        public override void update() {
            string[] headers = new string[] {
				TextConstants.CLAN_ATTACKS_ALLIES_NL(),
				TextConstants.CLAN_ATTACKS_ENEMIES_NL(),
                TextConstants.CLAN_ATTACKS_CLAN_CONSOLIDATE_NL(),
				TextConstants.CLAN_ATTACKS_CASTLE_NL() };
            IClick parentClanhallClick = new IOpenClanClanhallsPositionsClick(parentClick, 11);
            // Only the first three header tabs get click handlers; the fourth, the current view,
            // gets none.
            if (GameState.currentUser.clan.clanHallId > 0)
            {
                parentClanhallClick = null;
            }

            IClick[] clicks = new IClick[] {
                new IOpenClanAlliesAttacksClick(parentClick, 1, 11),
                new IOpenClanEnemiesAttacksClick(parentClick, 1, 11),
                new IOpenClanClanAttacksClick(parentClick, 1, 11),
                null
                };
            ControlHelper.setHeader(header, TextConstants.CLAN_ATTACKS_HEADER(), headers, clicks);
            ControlHelper.selectHeader(header, 4);

            // Old cards are removed first so that repeated updates do not stack duplicates.
            foreach (GameObject card in records) {
                GameObject.Destroy(card);
            }
            records.Clear();

            int pos = 0;

            foreach (var city in GameState.clanHalls.Values)
            {
                GameObject newCard = createCard(city);

                NGUITools.SetActive(newCard, true);
                NGUITools.AddChildWithoutInstantiating(cntrl, newCard);
                // Each card sits one sprite height below the previous one: with a height of 60,
                // the third card (pos 2) lands at y = 440 - 120 = 320.
                newCard.transform.localPosition = new Vector3(startPosition.x, startPosition.y - newCard.GetComponent<UISprite>().height * pos);

                records.Add(newCard);
                ++pos;
            }

            // Closes the spinner opened in show.
            CommonHelper.hideWaitSpinnerWindow();
        }
    }
}
