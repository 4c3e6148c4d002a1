/*
 * Queues the award claim for one campaign point, tied to the current city, which must be set.
 */
namespace feudals2
{
    public class ITakeRewardForCampaignClick : IClick 
    {
        int pointId;

        public ITakeRewardForCampaignClick(int pointId)
        {
            this.pointId = pointId;
        }

        public void onClick()
        {
            Action_WRAPPER_ARMY_COMPANY_POINT_TAKE_AWARD.create(pointId, GameState.currentCity.id);
        }
    }
}
