/*
 * Shows one page of the clan's pending invites, ten per page, with paging buttons and a per-row
 * action popup. show hides the clan list, stores the page and the selected user id, builds the
 * two-tab header and opens the control. update then computes the page count, rewires the paging
 * buttons, destroys the previous page's cards and builds new ones from
 * GameState.currentUser.clan.clanInvites. Every navigation reopens this control through
 * IOpenClanInviteListClick with a new selected user and page. The row whose invite user id equals
 * selectedUser shows its popup, and clicking any other row reopens the list with that user
 * selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    class ClanInviteListControl : AnimatedControlWithHeader
    {
        public const int KICK = 1;
        public const int RANG_UP = 2;
        public const int RANG_DOWN = 3;
        public const int STATUS = 4;
        public const int PROFILE = 5;
        public const int WRITE = 6;
        public const int DISMISS = 7;
        public const int POST = 8;
        /// <summary>
        /// Number of cards per page, also used as the stride for slicing clanInvites.
        /// </summary>
        private const int REC_ON_PAGE = 10;

        private GameObject next;
        private GameObject prev;
        private GameObject toFirst;
        private GameObject toLast;
        
        private UILabel title;
        private UILabel pageNum;
        private GameObject footer;
        private GameObject cardPrefab;
        /// <summary>
        /// Indexed by Convert.ToInt32 of the invite's online flag: false picks the first image,
        /// true the second.
        /// </summary>
        private string[] online_status = {"offline-indicator", "online_indicator"};
        public int page;
        /// <summary>
        /// User id whose row shows the action popup; the paging buttons reset it to -1.
        /// </summary>
        public int selectedUser = -1;
        private bool hasPost;

        /// <summary>
        /// Cards of the page on screen, kept so update can destroy them before building the next
        /// page.
        /// </summary>
        private List<GameObject> records = new List<GameObject>();

        public ClanInviteListControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("ClanInviteList");
            this.header = ControlCollection.getInstance().getNamedGO("Header2");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            this.next = getChildByName("Next");
            this.prev = getChildByName("Prev");
            this.toFirst = getChildByName("ToFirst");
            this.toLast = getChildByName("ToLast");
            this.pageNum = getChildByName("PageNum").GetComponent<UILabel>();
            
            this.cardPrefab = ControlCollection.getInstance().getNamedGO("ClanInviteListCard");
            footer = ControlCollection.getControlChildByName(cntrl, "Footer");
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        }
        
        /// <summary>
        /// Two tabs, the clan list and the invites, each reopening with show type 11. The invites
        /// tab, the second, is always highlighted.
        /// </summary>
        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            String[] titles = {TextConstants.CLAN_LIST(), TextConstants.CLAN_INVITES() };

            IClick[] onClicks = {new IOpenClanListClick(parentClick, 11),
                                 new IOpenClanInviteListClick(parentClick, 11)};
            ControlHelper.setHeader(header, TextConstants.CLAN_INVITES(), titles, onClicks);
            ControlHelper.selectHeader(header, 2);
        }

        public void show(IClick myClick, IClick parentClick,int selectedUser, int page, int showType)
        {
            // The clan list screen is hidden with mode 2 before this one opens.
            AnimatedControlWithHeader CategoryClan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanList");
            CategoryClan.hide(2);
            this.selectedUser = selectedUser;
            this.page = page;
            setHeader();
            show(myClick, parentClick, showType);
        }

        public override void update()
        {
            base.update();
            
            int page_first = 1;
            // Last page number. For example, 23 invites give 22/10+1 = 3. With no invites, -1/10
            // truncates to 0, so page_last is 1 and that page is empty.
            int page_last = (GameState.currentUser.clan.clanInvites.Count - 1) / REC_ON_PAGE + 1;

            // Prev and Next are clamped to 1..page_last and pass -1 as the selected user. Every
            // reopen from this control uses show type 12.
            ControlCollection.setOnClick(prev, new IOpenClanInviteListClick(parentClick, -1, page-1 < page_first ? page_first : page-1, 12));
            ControlCollection.setOnClick(next, new IOpenClanInviteListClick(parentClick, -1, page+1 > page_last ? page_last : page+1, 12));
            ControlCollection.setOnClick(toFirst, new IOpenClanInviteListClick(parentClick, -1, page_first, 12));
            ControlCollection.setOnClick(toLast, new IOpenClanInviteListClick(parentClick, -1, page_last, 12));
            pageNum.text = page + " / " + page_last;
            
            int invitesCount;
            // Only the last page can be short: page 3 of 23 invites takes 23-20 = 3 entries
            // starting at index 20. page must lie in 1..page_last, or GetRange throws.
            if (page == page_last)
            {
                invitesCount = GameState.currentUser.clan.clanInvites.Count - (page - 1) * REC_ON_PAGE;
            }
            else
            {
                invitesCount = REC_ON_PAGE;
            }
            List<Clan.ClanInvite> invitesOnPage = GameState.currentUser.clan.clanInvites.GetRange(((page-1)*REC_ON_PAGE),invitesCount);

            // Cards from the previous update are destroyed first, so repeated updates don't stack
            // rows.
            foreach (GameObject card in this.records)
            {
                UnityEngine.Object.Destroy(card);
            }
            records.Clear();
            ControlHelper.selectBackCloseButton(header, this);
            int i = 0;
            foreach (Clan.ClanInvite info in invitesOnPage)
            {
                GameObject card = createCard(info, i);
                records.Add(card);
                NGUITools.AddChildWithoutInstantiating(cntrl,card);
                // Rows stack downward 62 units apart from y=506; for example, the fourth row (i=3)
                // sits at y=320.
                card.transform.localPosition = new Vector3(0,506-62*i);
                i++;
            }
        }

        private GameObject createCard(Clan.ClanInvite info, int num)
        {
            GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
            
            card.name = "" + info.inviteId;
            NGUITools.SetActive(card, true);

            UILabel number = ControlCollection.getControlChildByName(card, "Number").GetComponent<UILabel>();
            UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
            UILabel attackRating = ControlCollection.getControlChildByName(card, "Points").GetComponent<UILabel>();
            GameObject online = ControlCollection.getControlChildByName(card, "Online");
            // num becomes the 1-based position on this page, not in the whole invite list.
            num++;
            number.text = num.ToString();
            name.text = info.inviteUserName;
            attackRating.text = "" + info.inviteUserAttackRating;
            ControlCollection.setControlImage(online, online_status[Convert.ToInt32(info.inviteUserOnline)]);

            if (info.inviteUserId == selectedUser)
            {
                GameObject popup  = ControlCollection.getControlChildByName(card,"Popup");
                // For the first four rows, the popup is moved to (-60, -120) and given another
                // panel image; later rows keep the prefab's position and image.
                if (num < 5)
                {
                    popup.transform.localPosition = new Vector3(-60, -120);
                    ControlCollection.setControlImage(popup, "actions_panel_22");
                }
                NGUITools.SetActive(popup,true);
                GameObject deny = ControlCollection.getControlChildByName(popup,"Deny");
                GameObject profile = ControlCollection.getControlChildByName(popup, "Profile");
                GameObject accept = ControlCollection.getControlChildByName(popup, "Accept");
                GameObject write = ControlCollection.getControlChildByName(popup, "Write");
                UILabel denyText = ControlCollection.getControlChildByName(deny, "Label").GetComponent<UILabel>();
                UILabel acceptText = ControlCollection.getControlChildByName(accept, "Label").GetComponent<UILabel>();
                UILabel writeText = ControlCollection.getControlChildByName(write, "Label").GetComponent<UILabel>();
                UILabel profileText = ControlCollection.getControlChildByName(profile, "Label").GetComponent<UILabel>();
                // Clicking the open popup itself reopens the same page with 0 as the selected
                // user.
                ControlCollection.setOnClick(popup, new IOpenClanInviteListClick(parentClick, 0, page, 12));

                // Deny and Accept start dimmed and get no click handler unless the current
                // member's rang is 10.
                setEnablePopupText(denyText, false);
                setEnablePopupText(acceptText, false);

                // The current user must be present in dictMembers, or this indexer throws.
                Clan.Member user = GameState.currentUser.clan.dictMembers[GameState.currentUser.id];
                if (user.rang == 10)
                {
                    setEnablePopupText(denyText, true);
                    setEnablePopupText(acceptText, true);
                    
                    ControlCollection.setOnClick(accept, new IAcceptClanInviteClick(GameState.currentUser.clan.id,info.inviteUserId));
                    ControlCollection.setOnClick(deny, new IDeclineClanInviteClick(GameState.currentUser.clan.id,info.inviteUserId));
                }
                
                ControlCollection.setOnClick(profile, new IOpenUserProfileClick(myClick,info.inviteUserId,10));
                setEnablePopupText(writeText, true);
                // Write closes this control and then opens a dialog with the invited user.
                ControlCollection.setOnClick(write, new ICloseClick(this,new IOpenDialogClick(info.inviteUserId,true),false));
            }
            else
            {
                // Rows without the popup reopen the list on the same page with this invite's user
                // selected, which opens that row's popup.
                ControlCollection.setOnClick(card, new IOpenClanInviteListClick(parentClick, info.inviteUserId, page, 12));
            }

            return card;
        }

        /// <summary>
        /// Enabled text is white; disabled text uses a dim brown (115, 89, 56).
        /// </summary>
        private void setEnablePopupText(UILabel label,bool value)
        {
            if (value)
            {
                label.color = CommonHelper.convertColor(255f, 255f, 255f);
            }
            else
            {
                label.color = CommonHelper.convertColor(115f, 89f, 56f);
            }
        }
    }
}
