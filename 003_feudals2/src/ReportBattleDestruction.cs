/*
 * Records one building's level change in a battle. It is built either from a JSON object with
 * snake_case keys or from values the caller already has.
 */
namespace feudals2
{
    public class ReportBattleDestruction
    {
        public int id;

        public int battleId;

        public int buildingType;

        public int previousLevel;

        public int newLevel;

        /// <summary>
        /// Each key that isNull reports as null is skipped, so its field keeps the int default 0.
        /// For example, a missing new_level reads as level 0.
        /// </summary>
        public ReportBattleDestruction(JSONObject jsoDestruct)
        {
            if (!jsoDestruct.isNull("id"))
            {
                id = jsoDestruct.getInt("id");
            }
            if (!jsoDestruct.isNull("battle_id"))
            {
                battleId = jsoDestruct.getInt("battle_id");
            }
            if (!jsoDestruct.isNull("building_type"))
            {
                buildingType = jsoDestruct.getInt("building_type");
            }
            if (!jsoDestruct.isNull("previous_level"))
            {
                previousLevel = jsoDestruct.getInt("previous_level");
            }
            if (!jsoDestruct.isNull("new_level"))
            {
                newLevel = jsoDestruct.getInt("new_level");
            }
        }

        /// <summary>
        /// No id is passed in, so id stays 0.
        /// </summary>
        public ReportBattleDestruction(int battleId, int buildingType, int previousLevel, int newLevel)
        {
            this.battleId = battleId;
            this.buildingType = buildingType;
            this.previousLevel = previousLevel;
            this.newLevel = newLevel;
        }
    }
}
