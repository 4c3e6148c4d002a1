/*
 * Click handler that replaces a building info panel with the hospital screen. It deactivates the
 * given GameObject, hides the info control, calls PostHelper for the current city's hospital
 * troops, and shows the "Hospital" control.
 */
using UnityEngine;
namespace feudals2
{
	internal class IOpenHospitalClick : IClick
    {
        private GameObject GOControl;
        private BuildingInfoControl control;
        private int showType;
        private IClick parentClick;

        public IOpenHospitalClick(IClick parentClick, GameObject GOControl, BuildingInfoControl control, int showType)
        {
            this.GOControl = GOControl;
            this.control = control;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            NGUITools.SetActive(GOControl, false);
            control.setVisible(false);
            PostHelper.getCityHospitalTroops(GameState.currentCity.id);
            HospitalControl hospitalControl = (HospitalControl)ControlCollection.getInstance().getNamedControl("Hospital");
            // The building id is read from the info control's obj after that control is hidden, so
            // obj must still be set.
            hospitalControl.show(this, parentClick, control.obj.id, showType);
        }
    }
}
