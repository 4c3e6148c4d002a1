/*
 * Requests skipping the current campaign point for the current city.
 */
using UnityEngine;

namespace feudals2
{
    public class ISkipCampaignPointClick : IClick
    {
        public ISkipCampaignPointClick()
        {
        }

        public void onClick()
        {
            PostHelper.skipCompanyPoint(GameState.currentCampaignPoint.id, GameState.currentCity.id);
        }
    }
}
