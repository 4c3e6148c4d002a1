/*
 * Shows the ViewportRight control, telling it whether to show its side bar as chosen when the
 * click was built.
 */
using UnityEngine;

namespace feudals2
{
    internal class IShowViewportRightClick : IClick
    {
        private bool showSideBar;

        public IShowViewportRightClick(bool showSideBar)
        {
            this.showSideBar = showSideBar;
        }

        public void onClick()
        {
            var cntlr = (ViewPortRight) ControlCollection.getInstance().getNamedControl("ViewportRight");
            cntlr.show(showSideBar);
        }
    }
}
