/*
 * Opens the adept window for a building along with the Header2 bar. Each show rewires the bar's
 * back or close button and its first tab, and hide turns the bar off again.
 */
using UnityEngine;

namespace feudals2
{
    class AdeptControl : Control
    {
        private GameObject header;
        private GameObject tab1;
        private GameObject tab2;
        private UILabel tab1Text;
        private UILabel tab2Text;
        private ObjectPosition building;

        public AdeptControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("AdeptWindow");
            header = ControlCollection.getInstance().getNamedGO("Header2");
            tab1 = ControlCollection.getControlChildByName(header, "Tab1");
            tab2 = ControlCollection.getControlChildByName(header, "Tab2");
            tab1Text = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
            tab2Text = ControlCollection.getControlChildByName(header, "Tab2Text").GetComponent<UILabel>();
        }

        public void show(IClick myClick, IClick parentClick, ObjectPosition building)
        {
            base.show(myClick, parentClick);
            this.building = building;
            NGUITools.SetActive(header, true);
            ControlHelper.selectBackCloseButton(header, this);
            // Tab1 opens the building info for the same building and passes the parent click and
            // 11 on unchanged.
            ControlCollection.setOnClick(tab1, new IOpenBuildingInfoClick(parentClick, building, 11));
            
            update();
        }

        /// <summary>
        /// show activates Header2, so hide must switch it off as well.
        /// </summary>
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
