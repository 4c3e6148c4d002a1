/*
 * Hires a number of troops in a building, paid normally or with gold. It sends the request and
 * shows a spinner, or only logs an error when no building id is set.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICreateTroopClick : IClick
    {
        private long cityBuildingId;
        private int count;
        private TroopInfo troop;
        private bool forGold;
        private GameObject buttonGO;

        /// <summary>
        /// The short overload sets forGold to false.
        /// </summary>
        public ICreateTroopClick(long cityBuildingId, TroopInfo troop, int count, GameObject buttonGO) : this(cityBuildingId, troop, count, false, buttonGO) {}
        public ICreateTroopClick(long cityBuildingId, TroopInfo troop, int count, bool forGold, GameObject buttonGO)
        {
            this.cityBuildingId = cityBuildingId;
            this.forGold = forGold;
            this.troop = troop;
            this.count = count;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            // -1 marks the case where no matching building was found; then only an error is logged
            // and no request is sent.
            if (cityBuildingId != -1)
            {
                Action_WRAPPER_TROOP_START.create(cityBuildingId, troop.id, count, forGold);
                CommonHelper.showWaitSpinner(buttonGO);
            } 
            else
            {
                Log.e("Найм юнитов", "Не найдено соответствующее здание");
            }
        }

    }
}
