/*
 * Plain data record for a city offered for clan help, holding the city's name and id, its owner's
 * name and id, and a unit capacity.
 */
namespace feudals2 {
    public class CityForClanHelp
    {
        public  string cityName;
        public  string userName;
        
        public  int userId;
        public int cityId;
        public int unitCanStand;
		
		public  CityForClanHelp(){}
		
        /// <summary>
        /// The owner's userId is not set here, so it stays 0 unless assigned afterwards.
        /// </summary>
        public CityForClanHelp(string cityName, string userName, int cityId, int unitCanStand)
        {
            this.cityName = cityName;
            this.userName = userName;
            
            this.cityId = cityId;
            this.unitCanStand = unitCanStand;
        }
    }
}
