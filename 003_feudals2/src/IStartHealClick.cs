/*
 * Starts healing the given troops in a hospital of the current city. The forGold flag and the
 * troop dictionary built by the caller are passed to the action unchanged.
 */
using System.Collections.Generic;

namespace feudals2
{
    public class IStartHealClick : IClick
    {
        private int hospitalId;
        private bool forGold;
        private Dictionary<int, SelectedArmyElement> troops;
        public IStartHealClick(int hospitalId, bool forGold, Dictionary<int, SelectedArmyElement> troops)
        {
            this.hospitalId = hospitalId;
            this.forGold = forGold;
            this.troops = troops;
        }

        public void onClick()
        {
            Action_WRAPPER_TROOP_START_HEAL.create(GameState.currentCity.id, hospitalId, forGold, troops);
        }
    }
}
