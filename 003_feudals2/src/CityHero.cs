/*
 * Builds a city's hero from a JSON object. Each key is copied only when isNull reports false for
 * it, so missing values keep their defaults. The hero's static info is looked up in the shared
 * GameState.dicHeroes table.
 */
namespace feudals2 {
    public class CityHero
    {
        public const int noHero = 0;
        public const int hasHero = 1;
        public const int inProgress = 2;
		public HeroInfo heroInfo;
        public int heroId;
        /// <summary>
        /// Stays -1 when army_id is null.
        /// </summary>
        public int armyId = -1;
        public int cityId;
        public bool inCity;
        public int health;
        public int regenHealth;
        public long regenTimestamp;

        public CityHero(JSONObject jso)
        {
			if(!jso.isNull("hero_id"))
                heroId = jso.getInt("hero_id");
			if(!jso.isNull("city_id"))
                cityId = jso.getInt("city_id");
			if(!jso.isNull("in_city"))
                inCity = jso.getInt("in_city") == 1;
			if (!jso.isNull("army_id"))
                armyId = jso.getInt("army_id");
			if(!jso.isNull("health"))
                health = jso.getInt("health");
			if(!jso.isNull("regen_health"))
                regenHealth = jso.getInt("regen_health");
			if(!jso.isNull("regen_timestamp"))
                regenTimestamp = jso.getInt("regen_timestamp");
			//get hero info
			if(!jso.isNull("hero_dic_id")){
				int heroDicId = jso.getInt("hero_dic_id");
				heroInfo = GameState.dicHeroes[heroDicId];
			}

        }
    }
}
