/*
 * Starts a unit upgrade research in a building; the spinner is placed on the button before the
 * action is queued, the reverse of IStartRoomClick's order.
 */
namespace feudals2
{
    public class IUnitUpgradeStartClick : IClick
    {
        int buildingId;
        int researchId;
        UnityEngine.GameObject buttonGO;

        public IUnitUpgradeStartClick(int buildingId, int researchId, UnityEngine.GameObject buttonGO)
        {
            this.buildingId = buildingId;
            this.researchId = researchId;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {            
            CommonHelper.showWaitSpinner(buttonGO);
            Action_WRAPPER_UNIT_UPGRADE_START.create(buildingId, researchId);
        }
    }
}
