/*
 * Shows details of a clan in a window with a header tab, a summary block and one of three footers;
 * the clan is either the user's own clan or GameState.targetClan. show closes the profile, rating
 * and clan-category windows, records which clan to show and calls update. update picks the footer
 * and the actions on the More, edit and join buttons and the unavailable-action buttons. The
 * choice depends on whether the user leads this clan, belongs to it, belongs to another clan or
 * has none. When the leader views the clan, the description label's UIInput is kept so getInput
 * can return the edited text.
 */
using System;
using System.Linq;
using UnityEngine;

namespace feudals2
{
    class ClanInfoControl : AnimatedControlWithHeader
    {
        /// <summary>
        /// Passed to IOpenPopUpInClanInfoClick together with the matching popup: leader, member of
        /// this clan, or viewer from outside it.
        /// </summary>
        public const int LEADER_CLICK = 1;
        public const int USER_CLICK = 2;
        public const int OTHER_CLICK = 3;
         
        private UILabel title;
        private GameObject tab1;
        private UILabel tab1Text;

        private UILabel clanHall;
        
        private GameObject moreButton;
        
        private UILabel power;
        private UILabel members;
        private UILabel leader;
        private UILabel level;

        private GameObject avatar;

        private GameObject popUpNotInClan;
        private GameObject popUpLeader;
        private GameObject popUpUser;


        private GameObject footerEnemy;
        private GameObject footerInClan; 
        private GameObject footerNotInClan;

        /// <summary>
        /// Set by update from either the user's clan or the target clan; the shared fields at the
        /// end of update read it.
        /// </summary>
        private Clan currentClan;

        private UIInput input;
        /// <summary>
        /// Chooses the source in update: true reads GameState.currentUser.clan and false reads
        /// GameState.targetClan.
        /// </summary>
        private bool inThisClan;

        public ClanInfoControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("ClanInfo");
            this.header = ControlCollection.getInstance().getNamedGO("Header1");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            tab1 = ControlCollection.getControlChildByName(header, "Tab1");
            tab1Text = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
            this.moreButton = getChildByName("More");
            this.level = getChildByName("Level").GetComponent<UILabel>();
            this.power = getChildByName("Power").GetComponent<UILabel>();
            this.members = getChildByName("Members").GetComponent<UILabel>();
            this.leader = getChildByName("Leader").GetComponent<UILabel>();
            this.clanHall = getChildByName("ClanHall").GetComponent<UILabel>();
            this.avatar = getChildByName("Avatar");
            this.popUpNotInClan = getChildByName("PopupNotInClan");
            this.popUpLeader = getChildByName("PopupLeader");
            this.popUpUser = getChildByName("PopupUser");
            this.footerEnemy = getChildByName("FooterEnemy");
            this.footerInClan = getChildByName("FooterInClan");
            this.footerNotInClan = getChildByName("FooterNotInClan");
            // The three footers are moved to the screen bottom once here, relative to the window's
            // own vertical position.
            CommonHelper.moveBottomScreen(footerEnemy, this.cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(footerInClan, this.cntrl.transform.localPosition.y);
            CommonHelper.moveBottomScreen(footerNotInClan, this.cntrl.transform.localPosition.y);
        }

        public void show(IClick myClick, IClick parentClick, bool inThisClan, int showType)
        {
            AnimatedControlWithHeader profile = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UserProfile1");
            profile.hide(1);

            AnimatedControlWithHeader rating = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Rating");
            rating.hide(1);

            AnimatedControlWithHeader CategoryClan = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
            CategoryClan.hide(1);

            this.inThisClan = inThisClan;
            // Calls the three-argument show overload; the flag is stored first because the update
            // at the end of this method reads it.
            this.show(myClick, parentClick, showType);
            NGUITools.SetActive(tab1, true);
            NGUITools.SetActive(tab1Text.gameObject, true);
            title.text = TextConstants.CLAN_INFO();
            update();
        }

        public override void update()
        {
            base.update();
            ControlHelper.selectBackCloseButton(header, this);
            // All popups start hidden on each update; the More button's click opens the one chosen
            // below.
            NGUITools.SetActive(popUpUser, false);
            NGUITools.SetActive(popUpLeader, false);
            NGUITools.SetActive(popUpNotInClan, false);
            // Default hall text with a dash and blanks, left in place when the clan has no hall or
            // the hall is not in GameState.clanHalls.
            clanHall.text = String.Format(TextConstants.CLANHALL_NAME(), "-", " ", " ");

            if (inThisClan)
            {
                // With no clan to show, update stops here, so the labels, footers and currentClan
                // keep whatever the previous update set.
                if (GameState.currentUser.clan == null)
                {
                    return;
                }
                currentClan = GameState.currentUser.clan;
                if (GameState.currentUser.clanHall.id > 0)
                {
                    clanHall.text = String.Format(TextConstants.CLANHALL_NAME(), GameState.currentUser.clanHall.name, GameState.currentUser.clanHall.cellCoordinates.x, GameState.currentUser.clanHall.cellCoordinates.y);
                }
                NGUITools.SetActive(footerInClan, true);
                NGUITools.SetActive(footerEnemy, false);
                NGUITools.SetActive(footerNotInClan, false);
                GameObject edit = ControlCollection.getControlChildByName(footerInClan, "Edit");
                GameObject write = ControlCollection.getControlChildByName(footerInClan, "WriteToAll");
                GameObject diplomacy = ControlCollection.getControlChildByName(footerInClan, "Diplomacy");
                UILabel about = ControlCollection.getControlChildByName(footerInClan, "About").GetComponent<UILabel>();
                AssistantSmallControl asControl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                ControlCollection.setOnClick(diplomacy, new IOpenAssistantSmallClick(TextConstants.FUNC_NOT_EVAILABLE(), TextConstants.CLOSE(), new ICloseClick(asControl,false)));

                // Only the leader gets the edit button and the editable description; other members
                // see the plain text and the member popup.
                if (GameState.currentUser.clan.leaderId == GameState.currentUser.id)
                {
                    ControlCollection.setOnClick(moreButton, new IOpenPopUpInClanInfoClick(popUpLeader, LEADER_CLICK, currentClan.leaderId));
                    NGUITools.SetActive(edit, true);
                    // input is assigned only here, so getInput reads the label from the last
                    // leader view.
                    input = about.GetComponent <UIInput>();
                    // An empty description is replaced by the stock prompt text, and only for the
                    // leader.
                    if (GameState.currentUser.clan.description != String.Empty)
                    {
                        about.text = GameState.currentUser.clan.description;
                    }
                    else
                    {
                        about.text = TextConstants.CLAN_DESCRIPTION();
                    }
                    ControlCollection.setOnClick(edit, new IChangeClanDescriptionClick(this, GameState.currentUser.clanId));

                    ControlCollection.setOnClick(write, null);

                }
                else
                {   
                    NGUITools.SetActive(edit, false);
                    ControlCollection.setOnClick(moreButton, new IOpenPopUpInClanInfoClick(popUpUser, USER_CLICK, currentClan.leaderId));
                    about.text = GameState.currentUser.clan.description;
                }
            }
            else
            {
                if (GameState.targetClan == null)
                {
                    return;
                }
                currentClan = GameState.targetClan;
                NGUITools.SetActive(footerInClan, false);
                ControlCollection.setOnClick(moreButton, new IOpenPopUpInClanInfoClick(popUpNotInClan, OTHER_CLICK, currentClan.leaderId));
                // A nonzero clanId means the user belongs to some other clan, so the enemy footer
                // is shown. Its war and alliance buttons, like diplomacy above, only open a
                // not-available notice.
                if (GameState.currentUser.clanId != 0)
                {
                    NGUITools.SetActive(footerEnemy, true);
                    NGUITools.SetActive(footerNotInClan, false);
                    GameObject diclare = ControlCollection.getControlChildByName(footerEnemy, "DeclareWar");
                    GameObject suggest = ControlCollection.getControlChildByName(footerEnemy, "SuggestAlliance");
                    AssistantSmallControl asControl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                    ControlCollection.setOnClick(diclare, new IOpenAssistantSmallClick(TextConstants.FUNC_NOT_EVAILABLE(), TextConstants.CLOSE(), new ICloseClick(asControl,false)));
                    ControlCollection.setOnClick(suggest, new IOpenAssistantSmallClick(TextConstants.FUNC_NOT_EVAILABLE(),TextConstants.CLOSE(),new ICloseClick(asControl,false)));

                    UILabel about = ControlCollection.getControlChildByName(footerEnemy, "About").GetComponent<UILabel>();
                    about.text = currentClan.description;
                }
                else
                {
                    NGUITools.SetActive(footerNotInClan, true);
                    NGUITools.SetActive(footerEnemy, false);
                    GameObject join = ControlCollection.getControlChildByName(footerNotInClan, "JoinClan");
                    // Join hands this window and a join request for the clan's id to ICloseClick.
                    ControlCollection.setOnClick(join, new ICloseClick(this,new IClanInviteRequestClick(currentClan.id)));

                    UILabel about = ControlCollection.getControlChildByName(footerNotInClan, "About").GetComponent<UILabel>();
                    about.text = currentClan.description;
                }
                // The hall is shown only when the clan has one and its city is already loaded in
                // GameState.clanHalls.
                if (currentClan.clanHallId > 0 && GameState.clanHalls.ContainsKey(currentClan.clanHallId))
                {
                    City tmpCity = GameState.clanHalls[currentClan.clanHallId];
                    clanHall.text = String.Format(TextConstants.CLANHALL_NAME(), tmpCity.name, tmpCity.cellCoordinates.x, tmpCity.cellCoordinates.y);
                }
                
            }

            tab1Text.text = TextConstants.TITLE_COLON() + currentClan.name;
            level.text = currentClan.level.ToString();
            power.text = currentClan.powerPoints.ToString();
            // Member capacity comes from the clan's level entry; for example, 12 members at a
            // level allowing 20 shows as 12/20.
            members.text = currentClan.memberCount.ToString() + "/" + GameState.clanLevels[currentClan.level].userCount;
            leader.text = currentClan.leaderName;
            // Unknown avatar keys fall back to the first entry of clanAvatarList, and First throws
            // if that dictionary is empty.
            if ((GameState.clanAvatarList.ContainsKey(currentClan.avatar)))
            {
                ControlCollection.setControlImage(avatar, GameState.clanAvatarList[currentClan.avatar]);
            }
            else
            {
                ControlCollection.setControlImage(avatar, GameState.clanAvatarList.First().Value);
            }
        }

        public string getInput()
        {
            // Reads the UIInput captured in the leader branch of update.
            return input.value;
        }
    }
}
