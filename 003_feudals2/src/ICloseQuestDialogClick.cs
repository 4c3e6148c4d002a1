/*
 * Hides a quest dialog, reports its window id as passed to the server, and optionally returns the
 * interface to its normal state.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICloseQuestDialogClick : IClick
    {
        private Control cntrl;
        private bool showNormalState;

        public ICloseQuestDialogClick(Control cntrl, bool showNormalState)
        {
            this.cntrl = cntrl;
            this.showNormalState = showNormalState;
        }

        public void onClick()
        {
            if (cntrl != null)
            {
                cntrl.hide();
                // The passed report is sent only when a control was given, because it needs that
                // control's window id.
                PostHelper.setUserDialogPassed(cntrl.getWindowSID());
            }
            if (showNormalState)
            {
                ControlHelper.showNormalState();
            }
        }

    }
}
