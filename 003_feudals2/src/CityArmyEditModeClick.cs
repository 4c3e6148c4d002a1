/*
 * Click handler that switches the "CityArmy" control's edit mode. Mode SHELTER_ON (1) turns edit
 * mode on, and any other value, not just SHELTER_OFF, turns it off.
 */
using UnityEngine;

namespace feudals2
{
    public class CityArmyEditModeClick : IClick
    {
        private const int SHELTER_OFF = 0;
        private const int SHELTER_ON = 1;

        private int mode;

        public CityArmyEditModeClick(int mode)
        {
            this.mode = mode;
        }

        public void onClick()
        {
            CityArmyControl control = (CityArmyControl) ControlCollection.getInstance().getNamedControl("CityArmy");
            if (mode == SHELTER_ON)
            {
                control.EditModeOn();
            }
            else
            {
                control.EditModeOff();
            }
        }
    }
}
