/*
 * Confirmation panel for pulling down a building, with a free option and an instant option.
 * show(building) stores the target, binds close and runs update. update works out the shown
 * duration and binds both buttons to close the panel and run IDestroyBuiliding with false or true.
 * The parameterless show only opens the panel, without setting the target or calling update.
 */
using UnityEngine;

namespace feudals2
{
    class DestroyBuildingControl : Control
    {
        private GameObject close;
        private GameObject forFree;
        private GameObject momentary;

        private UILabel cost;
        private UILabel time;

        private ObjectPosition building;

        public DestroyBuildingControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("DestroyBuilding");

            close = getChildByName("Close");
            forFree = getChildByName("ForFree");
            momentary = getChildByName("Momentary");

            cost = getChildByName("Cost").GetComponent<UILabel>();
            time = getChildByName("Time").GetComponent<UILabel>();
        }

        public void show(ObjectPosition building)
        {
            base.show();
            this.building = building;

            ControlCollection.setOnClick(close, new ICloseClick(this, false));

            update();
        }

        public override void show()
        {
            base.show();
        }

        public override void hide()
        {
            base.hide();
        }

        public override void update()
        {
            base.update();

            var timeForAction = 0;
            // Adds up the build time of every level of this building type up to and including the
            // current one, then halves it with integer division. For example, levels taking 60,
            // 120 and 240 give 180 at level 2, which is shown as 90.
            foreach (var currentBuilding in GameState.ServerBuildingList.Values)
            {
                if (currentBuilding.buildingType == building.getBuildingInfo().buildingType
                    && currentBuilding.level <= building.buildingLevel)
                {
                    timeForAction += currentBuilding.getBuildingTime();
                }
            }
            // Активная - половинное время
            timeForAction = timeForAction / 2;

            cost.text = 10.ToString();
            time.text = CommonHelper.getOutputDuration(timeForAction);
            ControlCollection.setOnClick(forFree, new ICloseClick(this, new IDestroyBuiliding(false), true));
            ControlCollection.setOnClick(momentary, new ICloseClick(this, new IDestroyBuiliding(true), true));
        }
    }
}
