/*
 * Fills the clan statistics screen from the current user's clan. The constructor finds every label
 * by name under the ClanStatistics object and the Header1 header. show() hides the CategoryClan
 * control, sets up the header's title, first tab and back/close button, shows the control and
 * calls update(). update() writes the clan name into the tab and then runs two fills.
 * fillControl() writes the numeric stats. fillClanSince() lists the clan's researched sciences in
 * a grid. hide() clears that grid so the next show starts empty.
 */
using System;
using UnityEngine;

namespace feudals2
{
    public class ClanStatisticsControl : AnimatedControlWithHeader
    {
        UILabel foodSend;
        UILabel ironSend;
        UILabel stoneSend;
        UILabel woodSend;
        UILabel silverSend;
        UILabel bloodSend;
        UILabel crystalSend;
        UILabel title;
        GameObject tab1;
        UILabel tab1Text;
        UILabel atackPlace;
        UILabel level;
        UILabel defencePlace;
        UILabel powerPlace;
        UILabel craftPlace;
        UILabel citadelLvL;
        UILabel createDate;
        UILabel timeAgo;
        UILabel citadelName;
        UILabel members;
        UILabel online;
        UILabel clanAtack;
        UILabel catchPrestol;
        UILabel catchTimePrestol;
        UILabel catchMaxTimePrestol;
        UILabel sinceCount;
        GameObject sinceGameObject;
        GameObject avatar;
        GameObject grid;

        public ClanStatisticsControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("ClanStatistics");
            // Header1 is the same header object ClanNewsControl uses, which is why show() sets its
            // title and tab visibility again on every call.
            header = ControlCollection.getInstance().getNamedGO("Header1");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            tab1 = ControlCollection.getControlChildByName(header, "Tab1");
            tab1Text = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();

            foodSend = ControlCollection.getControlChildByName(cntrl, "FoodSend").GetComponent<UILabel>();
            ironSend = ControlCollection.getControlChildByName(cntrl, "IronSend").GetComponent<UILabel>();
            stoneSend = ControlCollection.getControlChildByName(cntrl, "StoneSend").GetComponent<UILabel>();
            woodSend = ControlCollection.getControlChildByName(cntrl, "WoodSend").GetComponent<UILabel>();
            silverSend = ControlCollection.getControlChildByName(cntrl, "SilverSend").GetComponent<UILabel>();
            bloodSend = ControlCollection.getControlChildByName(cntrl, "BloodSend").GetComponent<UILabel>();
            crystalSend = ControlCollection.getControlChildByName(cntrl, "CrystalSend").GetComponent<UILabel>();
            atackPlace = ControlCollection.getControlChildByName(cntrl, "AtackPlace").GetComponent<UILabel>();
            powerPlace = ControlCollection.getControlChildByName(cntrl, "PowerPlace").GetComponent<UILabel>();
            defencePlace = ControlCollection.getControlChildByName(cntrl, "DefencePlace").GetComponent<UILabel>();
            craftPlace = ControlCollection.getControlChildByName(cntrl, "CraftPlace").GetComponent<UILabel>();
            citadelLvL = ControlCollection.getControlChildByName(cntrl, "CitadelLvl").GetComponent<UILabel>();
            citadelName = ControlCollection.getControlChildByName(cntrl, "CitadelName").GetComponent<UILabel>();
            members = ControlCollection.getControlChildByName(cntrl, "Members").GetComponent<UILabel>();
            clanAtack = ControlCollection.getControlChildByName(cntrl, "ClanAtack").GetComponent<UILabel>();
            online = ControlCollection.getControlChildByName(cntrl, "Online").GetComponent<UILabel>();
            catchPrestol = ControlCollection.getControlChildByName(cntrl, "CatchPrestol").GetComponent<UILabel>();
            catchTimePrestol = ControlCollection.getControlChildByName(cntrl, "CatchTimePrestol").GetComponent<UILabel>();
            catchMaxTimePrestol = ControlCollection.getControlChildByName(cntrl, "CatchMaxTimePrestol").GetComponent<UILabel>();
            timeAgo = ControlCollection.getControlChildByName(cntrl, "timeago").GetComponent<UILabel>();
            createDate = ControlCollection.getControlChildByName(cntrl, "CreateDate").GetComponent<UILabel>();
            level = ControlCollection.getControlChildByName(cntrl, "Level").GetComponent<UILabel>();
            avatar = ControlCollection.getControlChildByName(cntrl, "Avatar");
            sinceCount = ControlCollection.getControlChildByName(cntrl, "SinceCount").GetComponent<UILabel>();
            sinceGameObject = ControlCollection.getControlChildByName(cntrl, "SinceCard");
            grid = ControlCollection.getControlChildByName(cntrl, "Grid");

            GameObject scrollBox = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            CommonHelper.aspectRatioResizePanel(scrollBox.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick, int showType)
        {
            AnimatedControlWithHeader categoryClanControl = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CategoryClan");
            categoryClanControl.hide(1);
            NGUITools.SetActive(tab1, true);
            NGUITools.SetActive(tab1Text.gameObject, true);
            title.text = TextConstants.CLAN_STATISTICS();
            ControlHelper.selectBackCloseButton(header, this);
            base.show(myClick, parentClick, showType);
            update();
        }

        public override void update()
        {
            // Unlike the other controls here, this update() does not call base.update().
            tab1Text.text = GameState.currentUser.clan.name;
            fillControl();
            fillClanSince();
        }

        void fillControl()
        {
            Clan clan = GameState.currentUser.clan;
            // A clanHallId of zero or less means the resource figures come from the clan's own
            // fields, floored to whole numbers (12.9 food shows as "12"). Otherwise each comes
            // from the clan hall's store, looked up by item id.
            if (GameState.currentUser.clan.clanHallId <= 0)
            {
                foodSend.text = ((int)Math.Floor(clan.clanFood)).ToString();
                woodSend.text = ((int)Math.Floor(clan.clanWood)).ToString();
                ironSend.text = ((int)Math.Floor(clan.clanIron)).ToString();
                stoneSend.text = ((int)Math.Floor(clan.clanStone)).ToString();
                silverSend.text = ((int)Math.Floor(clan.clanSilver)).ToString();
                bloodSend.text = ((int)Math.Floor(clan.clanEssence)).ToString();
            }
            else
            {
                foodSend.text = GameState.currentUser.clanHall.store.get(CommonConstants.items[2005]).ToString();
                woodSend.text = GameState.currentUser.clanHall.store.get(CommonConstants.items[2002]).ToString();
                ironSend.text = GameState.currentUser.clanHall.store.get(CommonConstants.items[2004]).ToString();
                stoneSend.text = GameState.currentUser.clanHall.store.get(CommonConstants.items[2003]).ToString();
                silverSend.text = GameState.currentUser.clanHall.store.get(CommonConstants.items[2008]).ToString();
                bloodSend.text = GameState.currentUser.clanHall.store.get(CommonConstants.items[2006]).ToString();
            }
            // Crystals come from clanGold in both cases.
            crystalSend.text = ((int)Math.Floor(clan.clanGold)).ToString();
            atackPlace.text = clan.attackPoints.ToString();
            defencePlace.text = clan.defencePoints.ToString();
            craftPlace.text = clan.plunderPoints.ToString();
            powerPlace.text = clan.powerPoints.ToString();
            // Unlike the resource block, the citadel name and level are read from clanHall
            // whichever branch ran above.
            citadelName.text = GameState.currentUser.clanHall.name;
            citadelLvL.text = GameState.currentUser.clanHall.cityLevel + " " + TextConstants.LEVEL_LOWER();
            // The age uses whole days of the difference between server time and creation time,
            // both Unix timestamps, so a clan created 36 hours ago shows 1.
            DateTime now = CommonHelper.ConvertFromUnixTimestamp(ServerTimer.CurrentServerTimeInSecond);
            DateTime cDate = CommonHelper.ConvertFromUnixTimestamp(clan.creationTime);
            TimeSpan span = now - cDate;
            timeAgo.text = String.Format(TextConstants.DAYS_AGO(), span.Days);
            // The creation date is written as day, month and year as plain numbers separated by
            // spaces.
            createDate.text = String.Format("{0} {1} {2}", cDate.Day, cDate.Month, cDate.Year);
            level.text = clan.level.ToString();
            // Online members are counted in one pass; the member total is the list count and
            // clanAtack is the number of entries in attacksFromClan.
            int cnt=0;
            foreach(Clan.Member member in clan.members)
            {
                if (member.isOnline)
                    cnt++;
            }
            members.text = String.Format("{0}", clan.members.Count);
            clanAtack.text = clan.attacksFromClan.Count.ToString();
            online.text = cnt + "";
        }

        void fillClanSince()
        {
            // The grid is emptied first so repeated updates do not pile up science cards.
            grid.GetComponent<UIGrid>().clear();
            Clan clan = GameState.currentUser.clan;
            sinceCount.text = clan.unionScience.Count.ToString();
            foreach (UnionScience since in clan.unionScience)
            {
                // makeCard rewrites the one sinceGameObject template and returns it, and NGUITools
                // adds a copy of it under the grid. Each copy therefore takes the template's text
                // at that moment, and the template ends up holding the last science's values.
                GameObject go = NGUITools.AddChildWithoutTransform(grid, makeCard(since));
                NGUITools.SetActive(go, true);
            }
            grid.GetComponent<UIGrid>().Reposition();
        }

        GameObject makeCard(UnionScience since)
        {
            UILabel sinceLabel = ControlCollection.getControlChildByName(sinceGameObject, "sincename").GetComponent<UILabel>();
            UILabel sinceLevel = ControlCollection.getControlChildByName(sinceGameObject, "sinceLvl").GetComponent<UILabel>();
            GameObject sinceIcon = ControlCollection.getControlChildByName(sinceGameObject, "sinceavatar");

            // The template is activated before being returned, and each copy is also activated
            // explicitly after it is added.
            NGUITools.SetActive(sinceGameObject, true);
            sinceLabel.text = since.name;
            sinceLevel.text = since.level + " " + TextConstants.LVL();
            ControlCollection.setControlImage(sinceIcon, since.image);
            return sinceGameObject;
        }

        public override void hide()
        {
            // Routing the parameterless hide through hide(1) makes both hide paths clear the grid.
            hide(1);
        }

        public void hide(int hideType)
        {
            base.hide(hideType);
            // The grid is cleared after the base hide, dropping the science cards built by
            // fillClanSince.
            grid.GetComponent<UIGrid>().clear();
        }
    }
}
