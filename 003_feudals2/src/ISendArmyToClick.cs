/*
 * Moves the troops checked in the CityArmy control between two dispositions and always turns the
 * control's edit mode off afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{
    public class ISendArmyToClick : IClick
    {
        private List<Troop> checkedTroops;

        public ISendArmyToClick()
        {
        }

        public void onClick()
        {
            var cntrl = (CityArmyControl)ControlCollection.getInstance().getNamedControl("CityArmy");

            checkedTroops = cntrl.getCheckedTroops();

            // With nothing checked no request is made, but edit mode is still switched off.
            if (checkedTroops != null && checkedTroops.Count != 0)
            {
                var ids = new JSONArray();

                foreach (Troop troop in checkedTroops)
                {
                    ids.put(troop.troopInfo.id);
                }

                // viewMode 0 moves the checked troops to disposition 1 and viewMode 1 moves them
                // to 0. Any other mode sends no change but still reloads the troop list.
                switch (cntrl.viewMode)
                {
                    case 0:
                        PostHelper.troopsChangeDisposition(GameState.currentCity.id, 1, ids);
                        break;

                    case 1:
                        PostHelper.troopsChangeDisposition(GameState.currentCity.id, 0, ids);
                        break;

                    default:
                        break;
                }
                PostHelper.getCityTroopList(GameState.currentCity.id);
            }

            cntrl.EditModeOff();
        }
    }
}
