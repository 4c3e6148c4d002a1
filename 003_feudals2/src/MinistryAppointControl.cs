/*
 * Shows the clan-hall ministry buildings as cards so the clan member whose id is passed to show
 * can be made, or unmade, a minister. update writes the free-slot count into the description, as
 * the type-35 building's level minus the summed levels of all other clan-hall buildings, never
 * below zero. It then builds the card list from the owned buildings plus level-1 server entries
 * for types not yet owned. createGameCard greys out buildings the clan hall lacks. For owned ones
 * it shows the current minister with a dismiss action, or an assign action that depends on the
 * member's rang against the post's.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace feudals2
{
    class MinistryAppointControl: AnimatedControlWithHeader
    {
        private GameObject cardPrefab;
        private UIScrollView scrollView;
        private UIApexSlider slider;

        private UILabel description;
        private UILabel title; 
        private GameObject footer;
        /// <summary>
        /// Member to be appointed; show stores it before update because createGameCard reads it
        /// when wiring assign clicks.
        /// </summary>
        private Int32 userId;

        public MinistryAppointControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("MinistryAppoint");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            GameObject go = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = go.GetComponent<UIScrollView>();
            slider = go.GetComponent<UIApexSlider>();

            cardPrefab = ControlCollection.getInstance().getNamedGO("MinistryAppointCard");
            description = getChildByName("Description").GetComponent<UILabel>();

            footer = ControlCollection.getControlChildByName(cntrl, "Footer");
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
        }

        public void show(IClick myClick, IClick parentClick, Int32 userId)
        {
            this.userId = userId;
            AnimatedControlWithHeader clanList = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanList");
            clanList.hide(1);
            base.show(myClick, parentClick);

            title.text = TextConstants.MINISTRIES();
            ControlHelper.selectBackCloseButton(header, this);
            update();
        }

        public override void hide()
        {
            base.hide();
            // The header is turned off here as well, after the base hide.
            NGUITools.SetActive(header, false);
        }



        public override void update()
        {
            base.update();
            
            // Indent is set, and the slider cleared and re-initialised, on every update so rebuilt
            // cards do not pile onto the old ones.
            slider.indent = 20;
            slider.clear();
            slider.init();

            Int32 citadelLvl = 0;
            Int32 ministrLvls = 0;
            // The level of the type-35 building goes to citadelLvl and every other building's
            // level is summed. Example: levels 5 for type 35 and 2 + 1 for others give 2 free;
            // others totalling 7 give 0 because of Math.Max.
            foreach (ObjectPosition op in GameState.currentUser.clanHall.buildings)
            {
                BuildingInfo info = op.getBuildingInfo();
                if (info.buildingType == 35) { citadelLvl = info.level; }
                else { ministrLvls += info.level; }
            }

            Int32 free = Math.Max(0,citadelLvl - ministrLvls);

            description.text = String.Format(TextConstants.BUILD_MINISTRIES(), free);

            Dictionary<Int32, BuildingInfo> list = createAvalibleMinistryList();
            foreach (BuildingInfo bf in list.Values)
            {
                slider.addBlock(createGameCard(bf), "card" + bf.binName);
            }

        }

        private static Dictionary<Int32, BuildingInfo> createAvalibleMinistryList()
        {
            Dictionary<Int32, BuildingInfo> list = new Dictionary<Int32, BuildingInfo>(); 
            // Owned buildings go in first so their real level and data take each type's slot. Two
            // owned buildings of the same type would make Add throw. Entries with forCitadel
            // false, or of type 35, are skipped in both loops.
            foreach (ObjectPosition op in GameState.currentUser.clanHall.buildings)
            {
                if (!op.getBuildingInfo().forCitadel || op.getBuildingInfo().buildingType == 35) continue;
                list.Add(op.getBuildingInfo().buildingType, op.getBuildingInfo());
            }

            // Server entries only fill types the clan hall does not yet have, and only at level 1,
            // so each unbuilt ministry appears once at its first level.
            foreach (BuildingInfo bi in GameState.ServerBuildingList.Values)
            {
                if (!bi.forCitadel || bi.buildingType == 35) continue;
                if (bi.level != 1) continue;
                if (list.ContainsKey(bi.buildingType))
                {
                    continue;
                }
                else
                    list.Add(bi.buildingType, bi);
            }

            return list;
        }


        private GameObject createGameCard(BuildingInfo b)
        {
            GameObject card = GameObject.Instantiate(cardPrefab) as GameObject;

            GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
            UILabel title = ControlCollection.getControlChildByName(card, "Title").GetComponent<UILabel>();
            GameObject levelIcon = ControlCollection.getControlChildByName(card, "LevelIcon");
            UILabel level = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
            UILabel description = ControlCollection.getControlChildByName(card, "Minister").GetComponent<UILabel>();

            GameObject set = ControlCollection.getControlChildByName(card, "Set");
            UILabel setText = ControlCollection.getControlChildByName(set, "Label").GetComponent<UILabel>();

            ControlCollection.setControlImage(icon, b.buildingImageName);
            icon.transform.localScale = new Vector3(0.6f,0.6f,1);
            title.text = b.buildingName;
            level.text = "" + b.level;
            
            setText.text = TextConstants.ASSIGN();

            description.text = TextConstants.NOT_ASSIGNED2();
            
            // Looked up by building type; a type with no post entry throws KeyNotFoundException
            // here, even for cards that end up greyed.
            ClanPost post = GameState.dicClanPost[b.buildingType];
            // Ownership is tested by buildingId against the clan hall, so the level-1 server
            // entries added for missing types are greyed out and lose their Set button and level
            // icon.
            if (!GameState.currentUser.clanHall.buildings.Exists(x => { return x.getBuildingInfo().buildingId == b.buildingId;}))
            {
                ControlCollection.setControlGray(icon, true);
                ControlCollection.setControlGray(card, true);
                NGUITools.SetActive(set, false);
                NGUITools.SetActive(levelIcon, false);
            }
            else
            {
                ControlCollection.setControlColored(icon);
                ControlCollection.setControlColored(card);
                NGUITools.SetActive(set, true);
                NGUITools.SetActive(levelIcon, true);

                Clan.Member ministr = GameState.currentUser.clan.getMinistrByMinistryType(b.buildingType);
                if (ministr!=null)
                {
                    description.text = ministr.userName;
                    setText.text = TextConstants.DISMISS();
                    // An existing minister is dismissed by sending their own user id with post id
                    // 0.
                    ControlCollection.setOnClick(set, new ISetMinisterClick(ministr.userId, 0));
                }
                else
                {
                    AssistantSmallControl assistantControl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                    setText.text = TextConstants.ASSIGN();
                    Clan.Member member = GameState.currentUser.clan.getMemberByUserId(userId);
                    // Assignment is allowed only when the chosen member's rang is at least the
                    // post's required rang. Otherwise the button opens the small assistant window
                    // with the needed rang and a close button.
                    if (member.rang >= post.rang)
                    {
                        ControlCollection.setOnClick(set, new ISetMinisterClick(userId, post.id));
                    }
                    else
                    {
                        ControlCollection.setOnClick(set, new IOpenAssistantSmallClick(String.Format(TextConstants.NEED_RANG(), post.rang), TextConstants.CLOSE(), new ICloseClick(assistantControl, false)));
                    }
                }
            }
            return card;
        }




    }
}
