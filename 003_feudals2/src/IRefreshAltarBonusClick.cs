/*
 * Issues the city action that refreshes the altar bonus whose id is fixed at construction.
 */
using UnityEngine;

namespace feudals2
{
    internal class IRefreshAltarBonusClick : IClick
    {
        private readonly int bonusId;

        public IRefreshAltarBonusClick(int bonusId)
        {
            this.bonusId = bonusId;
        }

        public void onClick()
        {
            Action_WRAPPER_CITY_REFRESH_ALTAR_BONUS.create(bonusId);
        }
    }
}
