/*
 * Starts a building upgrade. The constructors chain so that omitted flags default to false: the
 * six-argument form sets forGold false, and the seven-argument form sets paidQueue false. onClick
 * optionally closes a window, hands every stored value to BuildingHelper.upgradeBuilding and puts
 * a wait spinner on the button.
 */
namespace feudals2
{
    public class IUpgradeBuildingClick : IClick
    {
        int cityId;
        int buildingId;
        int position;
        ObjectPosition building;
        
        bool forGold;
        Control controlForHide;

        bool paidQueue;
        UnityEngine.GameObject buttonGO;

        public IUpgradeBuildingClick(Control controlForHide, ObjectPosition building, int cityId, int buildingId, int position, UnityEngine.GameObject buttonGO)
            : this(controlForHide, building, cityId, buildingId, position, false, buttonGO)
        {
        }

        public IUpgradeBuildingClick(Control controlForHide, ObjectPosition building, int cityId, int buildingId, int position, bool forGold, UnityEngine.GameObject buttonGO)
            : this(controlForHide, building, cityId, buildingId, position, forGold, false, buttonGO)
        {
        }

        public IUpgradeBuildingClick(Control controlForHide, ObjectPosition building, int cityId, int buildingId, int position, bool forGold, bool paidQueue, UnityEngine.GameObject buttonGO)
        {
            this.cityId = cityId;
            this.buildingId = buildingId;
            this.position = position;
            this.building = building;
            this.forGold = forGold;
            this.controlForHide = controlForHide;

            this.paidQueue = paidQueue;
            this.buttonGO = buttonGO;
        }


        public void onClick()
        {
            // A null controlForHide skips the hiding step entirely.
            if (controlForHide != null)
            {
                // The BuildingAgregator control stays open, and the normal screen state is
                // restored only when another control is actually hidden.
                if (!controlForHide.getControl().name.Equals("BuildingAgregator"))
                {
                    controlForHide.hide();
                    ControlHelper.showNormalState();
                }
            }
            BuildingHelper.upgradeBuilding(building, cityId, buildingId, position, forGold, paidQueue);
            // The spinner appears after the upgrade request is handed off, not before.
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }

}
