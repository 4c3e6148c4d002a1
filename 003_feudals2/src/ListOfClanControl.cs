/*
 * Shows GameState.listOfClan as pages of ten clan cards, each cloned from a prefab into the list
 * control. The constructor looks up the header, paging buttons, page label and card prefab once.
 * show hides the clan category and clan join controls, then stores the selected clan and page.
 * update rebuilds the current page: it rewires the paging buttons, destroys the previous cards and
 * creates new ones. The card whose clan id matches selectedClan gets an action popup, and every
 * other card gets a click that carries its own clan id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    class ListOfClanControl : AnimatedControlWithHeader
    {
        /// <summary>
        /// Cards per page; the page count, the slice offset and the running numbers in update all
        /// derive from it.
        /// </summary>
        private const int REC_ON_PAGE = 10;

        GameObject next;
        GameObject prev;
        GameObject toFirst, toLast;

        UILabel title;
        UILabel pageNum;

        GameObject footer;
        
        GameObject cardPrefab;

        /// <summary>
        /// Cards from the last rebuild, kept so the next update can destroy them before adding new
        /// ones.
        /// </summary>
        List<GameObject> records = new List<GameObject>();

        public int page;
        /// <summary>
        /// -1 (set in the constructor) matches no clan id, so no card shows the popup.
        /// </summary>
        public int selectedClan;

        public ListOfClanControl()
        {
            selectedClan = -1;

            cntrl = ControlCollection.getInstance().getNamedGO(CommonConstants.LIST_OF_CLAN);
            header = ControlCollection.getInstance().getNamedGO(CommonConstants.HEADER_1);
            title = ControlCollection.getControlChildByName(header, CommonConstants.TITLE).GetComponent<UILabel>();
            
            next = getChildByName(CommonConstants.NEXT);
            prev = getChildByName(CommonConstants.PREV);
            toFirst = getChildByName(CommonConstants.TO_FIRST);
            toLast = getChildByName(CommonConstants.TO_LAST);
            pageNum = getChildByName(CommonConstants.PAGE_NUM).GetComponent<UILabel>();
           
            cardPrefab = ControlCollection.getInstance().getNamedGO(CommonConstants.LIST_OF_CLAN_CARD);
            footer = ControlCollection.getControlChildByName(cntrl, CommonConstants.FOOTER);
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        }

        public void show(IClick myClick, IClick parentClick, int selectedClan, int page, int showType)
        {
            ControlHelper.hideViewPort();
            AnimatedControlWithHeader prev = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl(CommonConstants.CATEGORY_CLAN);
            prev.hide(1);

            AnimatedControlWithHeader prev1 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl(CommonConstants.CLAN_JOIN);
            prev1.hide(1);

            show(myClick, parentClick, showType);
            this.selectedClan = selectedClan;
            this.page = page;

            title.text = TextConstants.CLANLIST();
        }

        public override void update()
        {
            base.update();

            int firstPage = 1;
            // Ceiling of Count / 10: 23 clans give 22 / 10 + 1 = 3 pages, and 20 clans give 2. An
            // empty list still yields 1, because -1 / 10 truncates to 0.
            int lastPage = (GameState.listOfClan.Count - 1) / REC_ON_PAGE + 1;

            // Targets are clamped to 1..lastPage, so prev on page 1 stays on page 1; each paging
            // click passes -1, so the selection is cleared.
            ControlCollection.setOnClick(prev, new IOpenListOfClansClick(parentClick, -1, 
                                                        (page - 1) < firstPage ? firstPage : (page - 1), 12));
            ControlCollection.setOnClick(next, new IOpenListOfClansClick(parentClick, -1, 
                                                        (page + 1) > lastPage ? lastPage : (page + 1), 12));
            ControlCollection.setOnClick(toFirst, new IOpenListOfClansClick(parentClick, -1, firstPage, 12));
            ControlCollection.setOnClick(toLast, new IOpenListOfClansClick(parentClick, -1, lastPage, 12));

            pageNum.text = page + " / " + lastPage;

            int num;
            // Only the last page may be partial: with 23 clans, page 3 gets 23 - 20 = 3 cards.
            // With an empty list, page 1 is the last page and gets 0 cards.
            if (page == lastPage)
            {
                num = GameState.listOfClan.Count - (page - 1) * ListOfClanControl.REC_ON_PAGE;
            }
            else
            {
                num = ListOfClanControl.REC_ON_PAGE;
            }

            // GetRange throws if page lies outside 1..lastPage, so page must already be in that
            // range when update runs.
            List<Clan.ClanInList> currInfo = GameState.listOfClan.GetRange((page - 1) * ListOfClanControl.REC_ON_PAGE, num);
            // The 1-based number of the first card on the page; page 3 starts at 21.
            int startNum = (page - 1) * ListOfClanControl.REC_ON_PAGE + 1;

            foreach (GameObject obj in records)
            {
                GameObject.Destroy(obj);
            }

            ControlHelper.selectBackCloseButton(header, this);

            int i = 0;
            foreach (Clan.ClanInList info in currInfo)
            {
                GameObject card = createCard(info, i, startNum);
                records.Add(card);
               
                NGUITools.AddChildWithoutInstantiating(cntrl, card);

                // Rows stack downward from y = 506 in steps of 62, so the tenth card (i = 9) sits
                // at -52.
                card.transform.localPosition = new Vector3(0, 506 - 62 * i);
                
                i++;
            }
        }

        private GameObject createCard(Clan.ClanInList info, int num, int startNum)
        {
            GameObject card = (GameObject)GameObject.Instantiate(cardPrefab);
            // The card is named by its clan id.
            card.name = string.Empty + info.clanid;
            NGUITools.SetActive(card, true);

            UILabel numLBL = ControlCollection.getControlChildByName(card, "incr").GetComponent<UILabel>();
            UILabel nameLBL = ControlCollection.getControlChildByName(card, "name").GetComponent<UILabel>();
            UILabel leaderLBL = ControlCollection.getControlChildByName(card, "leader").GetComponent<UILabel>();
            UILabel pointsLBL = ControlCollection.getControlChildByName(card, "points").GetComponent<UILabel>();
            GameObject lockOBJ = ControlCollection.getControlChildByName(card, "lock");

            numLBL.text = (startNum + num) + string.Empty;
            nameLBL.text = info.clanName;
            leaderLBL.text = info.clanLeaderName;
            pointsLBL.text = info.clanPoints + string.Empty;

            // Privacy 1 shows the lock and the request-to-join text; any other value hides the
            // lock and shows plain join.
            if(info.privacy == 1)
            {
                NGUITools.SetActive(lockOBJ, true);
                ControlCollection.getControlChildByName(card, CommonConstants.JOIN_LBL).GetComponent<UILabel>().text = TextConstants.REQUEST_JOIN_CLAN();
            }
            else
            {
                NGUITools.SetActive(lockOBJ, false);
                ControlCollection.getControlChildByName(card, CommonConstants.JOIN_LBL).GetComponent<UILabel>().text = TextConstants.JOIN();
            }
            
            if (info.clanid == this.selectedClan)
            {
                GameObject card1 = ControlCollection.getControlChildByName(card, CommonConstants.POPUP);
                // Only the first five rows on a page move the popup to (-80, -70) and give it
                // another image; lower rows keep the prefab's placement.
                if(num < 5)
                {
                    card1.transform.localPosition = new Vector3(-80, -70);
                    ControlCollection.setControlImage(card1, CommonConstants.ACTIONS_PANEL_22);
                }
                NGUITools.SetActive(card1, true);

                GameObject info1 = ControlCollection.getControlChildByName(card1, "info");
                GameObject join = ControlCollection.getControlChildByName(card1, "join");
                GameObject write = ControlCollection.getControlChildByName(card1, CommonConstants.WRITE);

                // Join and info are wrapped in ICloseClick with this control, while write opens a
                // dialog with the clan leader's id.
                ControlCollection.setOnClick(join, new ICloseClick(this, new IClanInviteRequestClick(selectedClan)));
                ControlCollection.setOnClick(info1, new ICloseClick(this, new IOpenClanInfoClick(myClick, info.clanid, 10), false));
                ControlCollection.setOnClick(write, new IOpenDialogClick(info.clanLeadId, true)); 
            }
            else
            {
                // An unselected card's click carries its clan id and the current page, and it
                // passes null where the paging buttons pass parentClick.
                ControlCollection.setOnClick(card, new IOpenListOfClansClick(null, info.clanid, this.page, 12));
            }

            return card;
        }
    }
}
