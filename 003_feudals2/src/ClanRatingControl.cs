/*
 * Shows the clan rating screen under its own header (Header4). show() first hides every other
 * control through ControlHelper, then activates the header, binds its back/close button and calls
 * update(), which here only runs the base update. hide() deactivates the header together with the
 * control.
 */
using UnityEngine;

namespace feudals2
{
    class ClanRatingControl : Control
    {
        GameObject header;
        GameObject recordPrefab;
        UILabel title;

        public ClanRatingControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("Rating");
            header = ControlCollection.getInstance().getNamedGO("Header4");
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            recordPrefab = ControlCollection.getInstance().getNamedGO("ClanRatingCard");
        }

        public override void show(IClick myClick, IClick parentClick)
        {
            ControlHelper.hideAllControls();
            base.show(myClick, parentClick);
            NGUITools.SetActive(header, true);
            ControlHelper.selectBackCloseButton(header, this);
            update();
        }

        public override void hide()
        {
            base.hide();
            NGUITools.SetActive(header, false);
        }

        public override void update()
        {
            base.update();
        }
    }
}
