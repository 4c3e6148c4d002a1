namespace feudals2
{
	/// <summary>
	/// Караван с ресурсами (торговля, передача ресурсов) </summary>
	public class Carriage
	{
		public int homeCityId;
		public int lastCityId;
		public string lastCityName;
		public int lastCityCoord;
		public int destCityId;
		public string destCityName;
		public int destCityCoord;
		public long moveStart;
		public long moveFinish;

		public int wood;
		public int stone;
		public int iron;
		public int food;
		public int silver;
		public int essence;

		// число повозок
		public int count;
		public int fromMarket;
		public float tax;

		// значок каравана на глобальной карте
		public ObjectPosition carriageObj;
	}
}
