/*
 * Shows the clan-rename dialog, which is tied to premium item 31 and lets the user enter a new
 * clan name. Each update either shows the Change button, if the current user owns at least one
 * such item, or shows Buy instead, and rebinds both click handlers. The Change handler receives
 * this control and the user's clan id; the entered name is available through getInput.
 */
using System;
using UnityEngine;
namespace feudals2
{
	class ChangeClanNameControl:Control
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
	    private UIInput input; 
		public ChangeClanNameControl():base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ChangeClanName");
            cancelBtn = ControlCollection.getControlChildByName(cntrl,"Cancel");
            okBtn = ControlCollection.getControlChildByName(cntrl,"Change");
            buy = ControlCollection.getControlChildByName(cntrl,"Buy");
            cost = ControlCollection.getControlChildByName(cntrl,"Cost").GetComponent<UILabel>();
            icon = ControlCollection.getControlChildByName(cntrl,"Icon");
            label = ControlCollection.getControlChildByName(cntrl,"NewName").GetComponent<UILabel>();
            have = ControlCollection.getControlChildByName(cntrl,"Have").GetComponent<UILabel>();
            require = ControlCollection.getControlChildByName(cntrl,"Require").GetComponent<UILabel>();
		    input= ControlCollection.getControlChildByName(cntrl,"Input").GetComponent<UIInput>();
		}
		public override void show()
		{
            base.show();
            ControlCollection.setOnClick(cancelBtn,new ICloseClick(this,true));
			update();
		}
		public override void hide()
		{
			base.hide();
		}
        public override void update()
        {
            label.text = TextConstants.ENTER_TITLE();

            // Fixed premium item id 31 is used here, in the ownership loop below, and in the Buy
            // handler, so all three must stay in step.
            PremiumItem pi = GameState.dicPremiumItems[31];
            ControlCollection.setControlImage(icon,pi.icon);
            cost.text = pi.cost.ToString();
            int count = 0;
            // Count stays 0 if the user has no entry for item 31; if several entries match, the
            // last one's count wins.
            foreach (UserPremiumItem upi in GameState.currentUser.premiumItems)
            {
                if (upi.item.id == 31)
                {
                    count = upi.count;
                }
            }
            // Exactly one of the two buttons is visible. For example, count 2 shows Change and
            // hides Buy, and count 0 does the reverse.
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

            // Handlers are rebound on every update, so they pick up the current clan and city ids.
            // The Change action is wrapped in a close handler.
            ControlCollection.setOnClick(okBtn,new ICloseClick(this,new IChangeClanNameClick(this,GameState.currentUser.clanId),true));
            ControlCollection.setOnClick(buy, new IBuyPremiumItem(31, GameState.currentCity.id, buy));
        }
		
		/// <summary>
		/// Returns the current text of the Input field.
		/// </summary>
		public String getInput()
		{
			return input.value;
		}
	}
}
