/*
 * Shows a scrolling list of the current user's clan mates, one card for each member other than the
 * user. Each card holds rank, name, capital with coordinates, online state and a button that opens
 * sending resources to that capital. show hides the general ClanHelp window, opens this one,
 * builds the three-tab header with the third tab selected, then calls update. update rebuilds
 * every card from GameState and closes the wait spinner that show opened.
 */
using System;
using UnityEngine;

namespace feudals2
{
    class ClanHelpResControl : AnimatedControlWithHeader
    {
        private UIScrollView scrollView;
        private UIApexSlider slider;
        private GameObject cardPrefab;

        /// <summary>
        /// Indexed by Convert.ToInt32(isOnline): false picks the first sprite name and true picks
        /// the second.
        /// </summary>
        private string[] online_status = {"offline-indicator", "online_indicator"};
        private GameObject body;
       
        public ClanHelpResControl()
        {
            this.cntrl =  ControlCollection.getInstance().getNamedGO("ClanHelpRes");
            this.header =  ControlCollection.getInstance().getNamedGO("Header3");
            GameObject scroll  = ControlCollection.getControlChildByName(cntrl,"Scroll View");
            scrollView  =  scroll.GetComponent<UIScrollView>();
            slider = scroll.GetComponent<UIApexSlider>();
            cardPrefab = ControlCollection.getInstance().getNamedGO("ClanHelpResCard");
            CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
        }

        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            String[] titles = { TextConstants.ACCELERATION(), TextConstants.ARMIES(), TextConstants.RESOURCES() };

            // The second argument follows each tab's position in titles, and this control is the
            // one marked as tab 3 by selectHeader.
            IClick[] onClicks = {new IOpenClanHelpClick(parentClick, 1, 11),
                                 new IOpenClanHelpClick(parentClick, 2, 11),
                                 new IOpenClanHelpClick(parentClick, 3, 11)};
            ControlHelper.setHeader(header, TextConstants.CLAN_HELP(), titles, onClicks);
            ControlHelper.selectHeader(header, 3);
        }

        public void show(IClick myClick, IClick parentClick, int showType)
        {
            AnimatedControlWithHeader clanHelp = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHelp");
            clanHelp.hide(1);
            base.show(myClick, parentClick, showType);
            setHeader();
            CommonHelper.showWaitSpinnerWindow();
            update();
        }

        public override void update()
        {
            base.update();
            // Clearing and re-initialising the slider first keeps repeated updates from stacking
            // duplicate cards.
            slider.clear();
            slider.init();
            foreach (Clan.Member mate in GameState.currentUser.clan.members)
            {
                // The viewing user is left out, so a clan of one shows an empty list.
                if (mate.userId == GameState.currentUser.id)
                    continue;
                GameObject card = createCard(mate);
                slider.addBlock(card, card.name);
            }
            scrollView.ResetPosition();
            CommonHelper.hideWaitSpinnerWindow();
        }

        private GameObject createCard(Clan.Member info)
        {
            GameObject card = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
            
            // The card is named after the member id, and that name is also its key when added to
            // the slider.
            card.name = "" + info.userId;
            NGUITools.SetActive(card,true);

            UILabel number = ControlCollection.getControlChildByName(card, "Rank").GetComponent<UILabel>();
            UILabel name = ControlCollection.getControlChildByName(card, "Name").GetComponent<UILabel>();
            UILabel city = ControlCollection.getControlChildByName(card, "City").GetComponent<UILabel>();
            GameObject online = ControlCollection.getControlChildByName(card, "Online");
            GameObject help = ControlCollection.getControlChildByName(card, "Help");

            number.text = CommonHelper.getRomeNumerals(info.rang);
            name.text = info.userName;
            // capitalCellCoord packs both axes as y*10000+x; for example 1230045 gives x=45 and
            // y=123.
            int x = (int)info.capitalCellCoord % 10000;
            int y = (int)info.capitalCellCoord / 10000;
            city.text = info.capitalName + " (" + x + ":" + y + ")";
            ControlCollection.setControlImage(online, online_status[Convert.ToInt32(info.isOnline)]);
            ControlCollection.setOnClick(help, new IOpenSendResClick(myClick, 2,info.capitalId));

            return card;
        }
    }
}
