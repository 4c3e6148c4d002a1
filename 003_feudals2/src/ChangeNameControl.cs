/*
 * Shows the rename dialog for one premium item whose id is passed in by the caller. The requested
 * mode and item id are stored first, and update then fills the dialog from them. Only mode 1 fills
 * the icon, cost and owned-count texts and chooses between the Change and Buy buttons; any other
 * mode only rebinds Cancel.
 */
using System;
using UnityEngine;
namespace feudals2
{
	class ChangeNameControl:Control
	{
        private int type;
        private int premId;
        private GameObject cancelBtn;
        private GameObject okBtn;
        private GameObject buy;
        private GameObject icon;
        private UILabel label;
        private UILabel cost;
        private UILabel have;
        private UILabel require;
		public ChangeNameControl():base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ChangeName");
            cancelBtn = ControlCollection.getControlChildByName(cntrl,"Cancel");
            okBtn = ControlCollection.getControlChildByName(cntrl,"Change");
            buy = ControlCollection.getControlChildByName(cntrl,"Buy");
            cost = ControlCollection.getControlChildByName(cntrl,"Cost").GetComponent<UILabel>();
            icon = ControlCollection.getControlChildByName(cntrl,"Icon");
			label = ControlCollection.getControlChildByName(cntrl,"NewName").GetComponent<UILabel>();
            have = ControlCollection.getControlChildByName(cntrl,"Have").GetComponent<UILabel>();
            require = ControlCollection.getControlChildByName(cntrl,"Require").GetComponent<UILabel>();
		}
        /// <summary>
        /// type and premId must be stored before update runs, because update reads both.
        /// </summary>
        public void show(int type, int premId)
        {
            this.type = type;
            this.premId = premId;
            base.show();
            update();
        }
		public override void hide()
		{
			base.hide();
		}
        /// <summary>
        /// Cancel is rebound on every update, whatever the type. Its close handler gets false here,
        /// where the other dialogs pass true.
        /// </summary>
        public override void update()
        {
            ControlCollection.setOnClick(cancelBtn,new ICloseClick(this,false));
            switch (type)
            {
                case 1:
                    label.text = TextConstants.ENTER_TITLE();
                    // premId picks the premium item whose icon, cost and name fill the dialog.
                    PremiumItem pi = GameState.dicPremiumItems[premId];
                    ControlCollection.setControlImage(icon, pi.icon);
                    cost.text = pi.cost.ToString();
                        // count stays 0 when the user owns none of premId; if several entries
                        // match, the last one's count is kept.
                        int count = 0;
                        foreach (UserPremiumItem upi in GameState.currentUser.premiumItems)
                        {
                            if (upi.item.id == premId)
                            {
                                count = upi.count;
                            }
                        }
                        // Only one of Change and Buy is visible. For example, an owned count of 1
                        // shows Change, and 0 shows Buy.
                        if (count > 0)
                        {
                            NGUITools.SetActive(okBtn, true);
                            NGUITools.SetActive(buy, false);
                        }
                        else
                        {
                            NGUITools.SetActive(okBtn, false);
                            NGUITools.SetActive(buy, true);
                        }
                    have.text = String.Format(TextConstants.PREMIUM_ITEMS_COUNT(), count);
                    require.text = String.Format(TextConstants.REQUIRE(), pi.name);

                    // The rename handler receives premId and the NewName label, which was just set
                    // to the entry prompt. The rename action is wrapped in a close handler.
                    ControlCollection.setOnClick(okBtn,new ICloseClick(this,
                                                 new IRenameCityClick(premId, label), true));
                    // The purchase targets the current city and is given the Buy button object
                    // itself.
                    ControlCollection.setOnClick(buy, new IBuyPremiumItem(premId, GameState.currentCity.id, buy));
                    break;
            }
            
        }

	}
}
