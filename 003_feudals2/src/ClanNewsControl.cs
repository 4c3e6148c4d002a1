/*
 * Shows the current clan's news as a scrolling list of cards. show() hides the CategoryClan
 * control, asks PostHelper for the current user's clan news, shows this control with a Clan News
 * title and opens a wait spinner. update() closes that spinner after it rebuilds the slider from
 * scratch. In the rebuilt slider the clan leader gets an "add news" card first, then there is one
 * card per news item. Both card kinds are instantiated from prefabs that the constructor looks up
 * by name.
 */
using UnityEngine;

namespace feudals2
{
    class ClanNewsControl : AnimatedControlWithHeader
    {
        UIScrollView scrollView;
        UIApexSlider slider;
        GameObject clanNewsCardPrefab;
        GameObject clanNewsAddCardPrefab;

        public ClanNewsControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("ClanNews");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            GameObject scrollBox = getChildByName("Scroll View");
            scrollView = scrollBox.GetComponent<UIScrollView>();
            slider = scrollBox.GetComponent<UIApexSlider>();

            clanNewsCardPrefab = ControlCollection.getInstance().getNamedGO("ClanNewsCard");
            clanNewsAddCardPrefab = ControlCollection.getInstance().getNamedGO("ClanNewsAddCard");

            CommonHelper.aspectRatioResizePanel(scrollBox.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick, int showType)
        {
            AnimatedControlWithHeader categoryClanControl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
            categoryClanControl.hide(1);
            // The news request goes out before the control is shown; the spinner opened below
            // stays up until update() runs and hides it.
            PostHelper.getClanNews(GameState.currentUser.clanId);
            base.show(myClick, parentClick, showType);

            ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>().text = TextConstants.CLAN_NEWS();

            CommonHelper.showWaitSpinnerWindow();
        }

        public override void update()
        {
            base.update();

            ControlHelper.selectBackCloseButton(header, this);

            // Clearing and re-initialising the slider means each update replaces the cards rather
            // than appending to the ones from an earlier pass.
            slider.clear();
            slider.init();
            // Leadership is decided by comparing the clan's leaderId with the current user's id;
            // the add card is added before any news, so it sits first in the slider.
            if (GameState.currentUser.clan.leaderId == GameState.currentUser.id)
            {
                slider.addBlock(createAddNewsCard(), "AddNews");
            }

            // A null news list is allowed: the slider then holds only the add card for a leader,
            // or nothing for anyone else.
            if (GameState.currentUser.clan.news != null)
                foreach (Clan.News news in GameState.currentUser.clan.news)
                {
                    GameObject card = createCard(news);
                    // The block key is the news id as a string, the same value createCard gives
                    // the card's name.
                    slider.addBlock(card, news.newsId.ToString());
                }

            CommonHelper.hideWaitSpinnerWindow();
        }

        GameObject createAddNewsCard()
        {
            GameObject card = (GameObject)Object.Instantiate(clanNewsAddCardPrefab);
            card.name = "AddNews";

            GameObject button = ControlCollection.getControlChildByName(card, "Add");
            ControlCollection.setOnClick(button, new IOpenAddClanNewClick());

            return card;
        }

        GameObject createCard(Clan.News news)
        {
            GameObject card = (GameObject)Object.Instantiate(clanNewsCardPrefab);
            card.name = news.newsId.ToString();
            UILabel label1 = ControlCollection.getControlChildByName(card, "Time").GetComponent<UILabel>();
            UILabel label2 = ControlCollection.getControlChildByName(card, "Text").GetComponent<UILabel>();
            GameObject delete = ControlCollection.getControlChildByName(card, "Delete");
            label1.text = CommonHelper.ConvertToDateTimeString(CommonHelper.ConvertFromUnixTimestamp(news.newsTime));
            label2.text = news.text;
            // Every card gets a delete handler bound to its newsId, but the button is only made
            // visible below when the current user is the clan leader.
            ControlCollection.setOnClick(delete, new IDeleteClanNews(news.newsId));

            if (GameState.currentUser.clan.leaderId == GameState.currentUser.id)
            {
                NGUITools.SetActive(delete, true);
            }
            else
            {
                NGUITools.SetActive(delete, false);
            }

            return card;
        }
    }
}
