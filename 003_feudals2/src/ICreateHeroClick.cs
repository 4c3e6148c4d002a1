/*
 * Hires exactly one unit of the given troop in the given building, paid normally (forGold false).
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICreateHeroClick : IClick
    {
        private long cityBuildingId;
        private int troopId;
        private int count;
        public ICreateHeroClick(long cityBuildingId, int troopId)
        {
            this.cityBuildingId = cityBuildingId;
            this.troopId = troopId;
        }

        public void onClick()
        {
            Action_WRAPPER_TROOP_START.create(cityBuildingId, troopId, 1, false);
        }
    }
}
