/*
 * Hides a control and then runs up to two follow-up clicks, backClick first and click second,
 * skipping any that is null.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IBackClick : IClick
    {
        private Control cntrl;
        private IClick click;
        private IClick backClick;

        public IBackClick(Control cntrl, IClick backClick, IClick click)
        {
            this.cntrl = cntrl;
            this.click = click;
            this.backClick = backClick;
        }

        public void onClick()
        {
            cntrl.hide();
            if (this.backClick != null) { this.backClick.onClick(); }
            if (this.click != null) { this.click.onClick(); }
        }

    }
}
