/*
 * Runs a screen with three building-category entries. The constructor finds the screen, its header
 * title label and the Shop, Agregator and Castle children once. Each show hides the viewport, sets
 * the title text, runs the base show and then calls update to bind the entries' click handlers.
 */
using UnityEngine;

namespace feudals2
{

    class BuildingCategoryControl : AnimatedControlWithHeader
    {

        private UILabel title;

        private GameObject shop;

        private GameObject agregator;

        private GameObject castle;

        public BuildingCategoryControl()
            : base()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("BuildingCategory");
            header = ControlCollection.getInstance().getNamedGO("Header1");

            // The title label is read from the header object, not from this screen's own root.
            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();

            shop = getChildByName("Shop");
            agregator = getChildByName("Agregator");
            castle = getChildByName("Castle");
        }

        public override void show(IClick myClick, IClick parentClick)
        {
            ControlHelper.hideViewPort();

            title.text = TextConstants.CONSTRUCTION2();

            base.show(myClick, parentClick);
            update();

        }

        public override void update()
        {
            // Every call builds new click objects from the current myClick and passes them to
            // setOnClick for the back/close button and the three entries.
            ControlHelper.selectBackCloseButton(header, this);
            ControlCollection.setOnClick(this.shop, new IOpenShopClick(myClick, 1, 10));
            ControlCollection.setOnClick(this.agregator, new IOpenBuildingAgregatorClick(myClick, 1, 10));
            ControlCollection.setOnClick(this.castle, new IOpenCityRoomClick(myClick, 10));

        }

    }
}
