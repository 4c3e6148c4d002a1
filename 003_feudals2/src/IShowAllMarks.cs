/*
 * Hides all other controls and then shows the Marks control, so it opens alone.
 */
using UnityEngine;

namespace feudals2
{
    public class IShowAllMarks : IClick
    {
        public IShowAllMarks()
        {
        }

        public void onClick()
        {
            ControlHelper.hideAllControls();
            var cntrl = (MarksControl)ControlCollection.getInstance().getNamedControl("Marks");
            cntrl.show();
        }
    }
}
