/*
 * Hides the viewport and opens the campaign global map, then the local map for the region of the
 * current campaign point.
 */
using UnityEngine;

namespace feudals2
{
    public class IReopenCampaignMapsClick : IClick
    {
        public IReopenCampaignMapsClick()
        {
        }

        public void onClick()
        {
            ControlHelper.hideViewPort();
            (new IOpenCampaignGlobalMapClick(null, 12)).onClick();
            (new IOpenCampaignLocalMapClick(GameState.currentCampaignPoint.region)).onClick();
        }
    }
}
