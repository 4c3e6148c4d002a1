/*
 * Holds one unit-production order: a city building producing troopCount units of troopId in a
 * city, with a remaining time and an acceleration factor. The first constructor sets only those
 * six values. The JSON constructor fills any of its twelve keys that is present and non-null and
 * leaves the rest at zero.
 */
namespace feudals2 {
	public class UnitProduction {
		public UnitProduction(long cityBuildingId, int troopId, int troopCount, long leftTime, double acceleration, long cityId){
			this.cityBuildingId = cityBuildingId;
			this.troopId = troopId;
			this.troopCount = troopCount;
			this.leftTime = leftTime;
			this.acceleration = acceleration;
			this.cityId = cityId;
		}

		/// <summary>
		/// Integer keys are read with getInt and widened into the long fields, and acceleration is
		/// the only value read as a double.
		/// </summary>
		public UnitProduction(JSONObject jso){
			if (!jso.isNull("id")){
				this.id = jso.getInt("id");
			}
			if (!jso.isNull("city_building_id")){
				this.cityBuildingId = jso.getInt("city_building_id");
			}
			if (!jso.isNull("sequence_id")){
				this.sequenceId = jso.getInt("sequence_id");
			}
			if (!jso.isNull("troop_id")){
				this.troopId = jso.getInt("troop_id");
			}
			if (!jso.isNull("troop_count")){
				this.troopCount = jso.getInt("troop_count");
			}
			if (!jso.isNull("nearest_production_time")){
				this.nearestProductionTime = jso.getInt("nearest_production_time");
			}
			if (!jso.isNull("start_time")){
				this.startTime = jso.getInt("start_time");
			}
			if (!jso.isNull("global_start_time")){
				this.globalStartTime = jso.getInt("global_start_time");
			}
			if (!jso.isNull("build_time")){
				this.buildTime = jso.getInt("build_time");
			}
			if (!jso.isNull("left_time")){
				this.leftTime = jso.getInt("left_time");
			}
			if (!jso.isNull("acceleration")){
				this.acceleration = jso.getDouble("acceleration");
			}
			if (!jso.isNull("city_id")){
				this.cityId = jso.getInt("city_id");
			}	
		}


		public long id;

		public long cityBuildingId;

		public int sequenceId;

		public int troopId;

		public int troopCount;

		public long nearestProductionTime;

		public long startTime;

		public long globalStartTime;

		public long buildTime;

		public long leftTime;

		public double acceleration;

		public long cityId;
	}
}
