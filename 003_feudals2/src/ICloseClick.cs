/*
 * Closes a control and then runs optional follow-up clicks. It finishes by returning the interface
 * to its normal state unless told not to.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICloseClick : IClick
    {
        private Control cntrl;
        private IClick click;
        private IClick click2;
        private bool showNormalState;

        /// <summary>
        /// Every overload leaves showNormalState true unless a bool argument sets it.
        /// </summary>
        public ICloseClick(Control cntrl)
        {
            this.cntrl = cntrl;
            showNormalState = true;
        }

        public ICloseClick(Control cntrl, bool showNormalState)
            : this(cntrl)
        {
            this.showNormalState = showNormalState;
        }

        public ICloseClick(Control cntrl, IClick click)
        {
            this.cntrl = cntrl;
            this.showNormalState = true;
            this.click = click;
        }

        public ICloseClick(Control cntrl, IClick click, bool showNormalState)
        {
            this.cntrl = cntrl;
            this.click = click;
            this.showNormalState = showNormalState;
        }

        public ICloseClick(Control cntrl, IClick click, IClick click2, bool showNormalState)
        {
            this.cntrl = cntrl;
            this.click = click;
            this.click2 = click2;
            this.showNormalState = showNormalState;
        }

        /// <summary>
        /// Order: hide the control, then run the primary click if there is one. Otherwise, in
        /// campaign mode, leaving one of the three send-army windows reopens the campaign maps and
        /// returns early. After that, click2 runs, and the normal state comes last.
        /// </summary>
        public void onClick()
        {
            if (cntrl != null)
            {
                cntrl.hide();
            }
            if (click != null)
            {
                click.onClick();
            }
            else if (GameState.isForCampaign == true)
            {
                // Identity comparison against the named controls; any other control falls through
                // to click2 and the normal-state step.
                if (this.cntrl == ControlCollection.getInstance().getNamedControl("SendArmyChooseUnits")
                 || this.cntrl == ControlCollection.getInstance().getNamedControl("SendArmyChooseBuffs")
                 || this.cntrl == ControlCollection.getInstance().getNamedControl("SendArmyAttack"))
                {
                    new IReopenCampaignMapsClick().onClick();
                    // This early return skips both click2 and showNormalState.
                    return;
                }
            }
            if (click2 != null) {  click2.onClick(); }
            if (showNormalState)
            {
                ControlHelper.showNormalState();
            }
        }					

    }
}
