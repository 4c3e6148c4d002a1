/*
 * Switches the given army-sending control to the army of the city whose id was fixed at
 * construction.
 */
using UnityEngine;

namespace feudals2
{
    public class ISelectCityArmySendClick : IClick
    {
        private SendArmyUnitsControl cntrl;
        private int cityId;

        public ISelectCityArmySendClick(SendArmyUnitsControl cntrl, int cityId)
        {
            this.cntrl = cntrl;
            this.cityId = cityId;
        }

        public void onClick()
        {
            cntrl.openCityArmy(cityId);
        }
    }
}
