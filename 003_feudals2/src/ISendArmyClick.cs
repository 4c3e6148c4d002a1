/*
 * Returns or sends an army. With reinforce set, it issues an army-return action for reinforceId.
 * Otherwise it builds a JSON object mapping the id of GameState.troopShop[6], as a string, to a
 * count of 2. It then sends an army from the current city to targetCityId with missionType.
 */
using System.Collections.Generic;
using UnityEngine;


namespace feudals2
{
    public class ISendArmyClick : IClick
    {
        private int missionType = -1;
        private int targetCityId = -1;
        private bool reinforce = false;
        private int reinforceId = -1;

        public ISendArmyClick(int missionType, int targetCityId)
        {
            this.missionType = missionType;
            this.targetCityId = targetCityId;
            reinforce = false;
        }

        public ISendArmyClick(bool reinforce, int reinforceId)
        {
            this.reinforce = reinforce;
            this.reinforceId = reinforceId;
        }

        public void onClick()
        {
            if (reinforce)
            {
                Action_WRAPPER_ARMY_RETURN.create(reinforceId);
            }
            else
            {
                var resultFlag = false;
                var troopCount = new JSONObject();
                var listTroop = new List<Troop>();
                listTroop.AddRange(GameState.currentCity.troops.Values);
                var hero = GameState.currentCity.hero;

                var key = GameState.troopShop[6].id;
                var value = 2;

                // value is fixed at 2, so this branch runs on every send and resultFlag becomes
                // true.
                if (value > 0)
                {
                    resultFlag = true;

                    // A JSONException from put is only logged, and the send still goes ahead with
                    // whatever troopCount holds.
                    try
                    {
                        troopCount.put(key.ToString(), value.ToString());
                    }
                    catch (JSONException ex)
                    {
                        Log.stackTraceThrowable(ex);
                    }
                }

                if (resultFlag)
                {
                    Action_WRAPPER_ARMY_SEND.create(GameState.currentCity.id, targetCityId, missionType, troopCount);
                }
            }
        }
    }
}
