/*
 * Holds a hero's type, class, level and health as read from one JSON object. Health is read as a
 * double and the rest as ints.
 */
namespace feudals2
{
    public class ReportBattleHero
    {
        public int heroType;

        public int heroClass;

        public int level;

        public double health;

        /// <summary>
        /// Keys reported null are skipped, which leaves those fields at 0 or 0.0.
        /// </summary>
        public ReportBattleHero(JSONObject jsoHero)
        {
            if (!jsoHero.isNull("hero_type"))
            {
                heroType = jsoHero.getInt("hero_type");
            }
            if (!jsoHero.isNull("hero_class"))
            {
                heroClass = jsoHero.getInt("hero_class");
            }
            if (!jsoHero.isNull("level"))
            {
                level = jsoHero.getInt("level");
            }
            if (!jsoHero.isNull("health"))
            {
                health = jsoHero.getDouble("health");
            }
        }
    }
}
