/*
 * Describes one troop line of a battle: which side, which troop id, how many took part, and how
 * many were lost or wounded. It is filled either from a JSON object or from known values.
 */
namespace feudals2
{
    public class ReportBattleTroop
    {
        public int id;

        public int battleId;

        public int battleSide;

        public int troopId;

        public int troopCount;

        public int troopLost;

        public int troopWounded;

        /// <summary>
        /// Each field is set only when its snake_case key is not null, so absent keys leave 0.
        /// troopCount, troopLost and troopWounded are stored separately, exactly as given.
        /// </summary>
        public ReportBattleTroop(JSONObject jsoTroop)
        {
            if (!jsoTroop.isNull("id"))
            {
                id = jsoTroop.getInt("id");
            }
            if (!jsoTroop.isNull("battle_id"))
            {
                battleId = jsoTroop.getInt("battle_id");
            }
            if (!jsoTroop.isNull("battle_side"))
            {
                battleSide = jsoTroop.getInt("battle_side");
            }
            if (!jsoTroop.isNull("troop_id"))
            {
                troopId = jsoTroop.getInt("troop_id");
            }
            if (!jsoTroop.isNull("troop_count"))
            {
                troopCount = jsoTroop.getInt("troop_count");
            }
            if (!jsoTroop.isNull("troop_lost"))
            {
                troopLost = jsoTroop.getInt("troop_lost");
            }
            if (!jsoTroop.isNull("troop_wounded"))
            {
                troopWounded = jsoTroop.getInt("troop_wounded");
            }
        }

        /// <summary>
        /// id is not a parameter and stays 0.
        /// </summary>
        public ReportBattleTroop(int battleId, int battleSide, int troopId, int troopCount, int troopLost, int troopWounded)
        {
            this.battleId = battleId;
            this.battleSide = battleSide;
            this.troopId = troopId;
            this.troopCount = troopCount;
            this.troopLost = troopLost;
            this.troopWounded = troopWounded;
        }
    }
}
