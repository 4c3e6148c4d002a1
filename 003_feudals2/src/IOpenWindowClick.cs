/*
 * Shows any control looked up by name in ControlCollection; a null name makes the click do
 * nothing.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenWindowClick : IClick
    {
        private IClick parentClick;
        private string windowName;

        public IOpenWindowClick(IClick parentClick, string windowName)
        {
            this.windowName = windowName;
            this.parentClick = parentClick;
        }

        public void onClick()
        {
            if (windowName != null)
            {
                // The lookup result is used without a null check, so the name must match a
                // registered control.
                Control cntrl = ControlCollection.getInstance().getNamedControl(windowName);
                cntrl.show();
            }
        }
    }
}
