/*
 * Lists achievements for the current target user in a slider inside a scroll view, one card per
 * achievement type. update keeps the user's highest level in each type and adds the catalog's
 * level-1 entry for every type the user lacks, then clones the template card for each and adds it
 * as a slider block. show stores the user id, opens the window and calls update; hide also clears
 * the slider.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace feudals2
{
    public class AchivmentsControl : AnimatedControlWithHeader
    {
        private int userId;
        private UnityEngine.GameObject achievementsCard;
        private UIScrollView scrollView;
        private UIApexSlider slider;

        public AchivmentsControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("Achievements");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            achievementsCard = getChildByName("AchievementsCard");
            UnityEngine.GameObject sV = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = sV.GetComponent<UIScrollView>();
            slider = sV.GetComponent<UIApexSlider>();
            CommonHelper.aspectRatioResizePanel(sV.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick, int userId, int showType)
        {
			ControlHelper.hideViewPort();
            this.userId = userId;
            show(myClick, parentClick, showType);
            ControlHelper.selectBackCloseButton(header, this);
            update();
        }

        public new void hide(int hideType)
        {
            base.hide(hideType);
            slider.clear();
        }

        /// <summary>
        /// Stars follow lvl: with lvl 3, Star1 to Star3 are shown and Star4 and Star5 are hidden.
        /// When a target user exists but lacks this achievement, lvl becomes 0, which gives the
        /// not-achieved title and no stars. With no target user the card's own level is used.
        /// </summary>
        private UnityEngine.GameObject createGameCard(Achievement ach)
        {            
            UnityEngine.GameObject card = UnityEngine.Object.Instantiate(achievementsCard) as UnityEngine.GameObject;
            
            UnityEngine.GameObject icon = ControlCollection.getControlChildByName(card, "Icon");
            ControlCollection.setControlImage(icon, ach.image);
            User user = GameState.targetUser;
            int lvl = ach.level;
            if (user != null && !user.achievements.Contains(ach)) {
                lvl = 0;
            }
            String achievedThisLvl = string.Empty;
            if (lvl != 0)
            {
                achievedThisLvl = ach.level + " " + TextConstants.LVL();
            }
            else
            {
                achievedThisLvl = TextConstants.NOT_ACHIEVED();
            }

            UILabel title = ControlCollection.getControlChildByName(card, "Title").GetComponent<UILabel>();
            title.text = ach.name + " (" + achievedThisLvl +")";
            UILabel desc = ControlCollection.getControlChildByName(card, "Description").GetComponent<UILabel>();
            desc.text = String.Format(ach.altDesctiption,ach.progress);
            UILabel reward = ControlCollection.getControlChildByName(card, "Reward").GetComponent<UILabel>();
            // A t2 of -1 shows the achieved text in place of a reward number.
            if (ach.t2 == -1)
            {
                reward.text = TextConstants.ACHIEVED();
            }
            else
            {
                reward.text = string.Empty + ach.t2;
            }

            for (int i = 1; i<=lvl;i++)
            {
                NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Star" + i), true);
            }

            for (int i = lvl + 1; i <= 5; i++)
            {
                NGUITools.SetActive(ControlCollection.getControlChildByName(card, "Star" + i), false);
            }

            return card;
        }

        /// <summary>
        /// The slider is cleared and reinitialised before blocks are added, and the scroll is reset
        /// both before and after, so a reopened window starts from the reset position with no old
        /// cards.
        /// </summary>
        public override void update()
        {           
            setHeader();
            NGUITools.SetActive(achievementsCard, false);
            slider.indent = 20;
            slider.clear();
            slider.init();
            scrollView.ResetPosition();
            
            User user = GameState.targetUser;
            Dictionary<int, Achievement> lists = new Dictionary<int, Achievement>();
            if (user != null && user.achievements != null)
            {            
                foreach (Achievement ach in user.achievements)
                {
                    // Keeps the highest level seen per type; levels 1 and 3 of type 4 leave the
                    // level-3 entry.
                    if (lists.ContainsKey(ach.type) && (ach.level > lists[ach.type].level) || !lists.ContainsKey(ach.type)) {
                        lists[ach.type] = ach;
                    }                    
                }
            }
            
            foreach (Achievement achF in GameState.achievements.Values)
            {
                // Types the user has none of get the catalog's level-1 entry, which createGameCard
                // shows as not achieved when a target user is set.
                if (!lists.ContainsKey(achF.type) && achF.level == 1) {
                    lists[achF.type] = achF;
                }
            }

            foreach (Achievement ach in lists.Values)
            {
                UnityEngine.GameObject helpCard = createGameCard(ach);
                // Block names come from the achievement id, so each card has a distinct name in
                // the slider.
                string helpCardName = "achievement" + ach.id;                
                slider.addBlock(helpCard, helpCardName);
                NGUITools.SetActive(helpCard, true);    
                UnityEngine.GameObject help = ControlCollection.getControlChildByName(scrollView.gameObject, helpCardName);
            }
            scrollView.ResetPosition();
        }

        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);
            // Empty tab names and clicks give a header with only the title.
            String[] name = new String[] { };
            IClick[] clicks = new IClick[] { };
            ControlHelper.setHeader(header, TextConstants.ACHIEVEMENTS(), name, clicks);
        }
    }
}
