/*
 * Asks the server to bring back each army in a list and shows a wait spinner on the pressing
 * button.
 */
using System.Collections.Generic;
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IArmyReturnClick : IClick
    {
        private List<int> armyIds;
        private GameObject buttonGO;

        public IArmyReturnClick(List<int> armyIds, GameObject buttonGO)
        {
            this.armyIds = armyIds;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            // A null or empty list sends nothing and shows no spinner.
            if (this.armyIds != null && armyIds.Count >= 1)
            {
                foreach (int id in armyIds)
                {
                    // One return request is sent per id, and the spinner call repeats for each id
                    // on the same button.
                    Action_WRAPPER_ARMY_RETURN.create(id);
                    CommonHelper.showWaitSpinner(buttonGO);
                }
            }
        }
    }
}
