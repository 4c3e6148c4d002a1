/*
 * Sends the army assembled in GameState.selectedArmy. It turns that selection into a nested JSON
 * object keyed by user id. It then sends it to a campaign point when GameState.isForCampaign is
 * set, or to a city otherwise.
 */
using UnityEngine;

namespace feudals2
{
    public class ISendArmyConsolidateClick : IClick
    {
        public ISendArmyConsolidateClick()
        {
        }

        public void onClick()
        {
            var fromCityId = GameState.currentCity.id;
            // Attack type 6 targets the city of GameState.field; every other type uses the
            // recorded attack target.
            var toCityId = GameState.attackType == 6 ? GameState.field.cityId : GameState.cityIdForAttack;
            var attackType = GameState.attackType;
            var troopsFrom = new JSONObject();

            foreach (var userId in GameState.selectedArmy.Keys)
            {
                bool troopsFromFlag = false;
                var troopCount = new JSONObject();

                foreach (var troopId in GameState.selectedArmy[userId])
                {
                    // Zero counts are skipped, and a user whose troops are all zero is left out.
                    // Example: user 5 with troops {10: 3, 11: 0} becomes {"5": {"10": "3"}}.
                    if (troopId.Value.curCount == 0)
                    {
                        continue;
                    }

                    troopsFromFlag = true;
                    troopCount.put(troopId.Key.ToString(), troopId.Value.curCount.ToString());
                }

                if (troopsFromFlag)
                {
                    troopsFrom.put(userId.ToString(), troopCount);
                }
            }

            if (GameState.isForCampaign)
            {
                if (GameState.currentCampaignPoint.isPvp == 0)
                {
                    Action_WRAPPER_ARMY_SEND_COMPANY_PVE.create(fromCityId, GameState.currentCampaignPoint.id, troopsFrom);
                }
                else
                {
                    // PvP campaign points go through the normal army send. The point id is added
                    // under companyPvp, and the point's opponent is the target.
                    troopsFrom.put("companyPvp", GameState.currentCampaignPoint.id);
                    Action_WRAPPER_ARMY_SEND.create(fromCityId, GameState.currentCampaignPoint.opponentId, attackType, troopsFrom);
                }

                (new IReopenCampaignMapsClick()).onClick();

                CommonHelper.showWaitSpinnerWindow();
            }
            else
            {
                Action_WRAPPER_ARMY_SEND.create(fromCityId, toCityId, attackType, troopsFrom);
            }
        }
    }
}
