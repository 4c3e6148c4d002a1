namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Страница рейтинга (GameState.rating, ratingClan, ratingClanHall) </summary>
	public class Rating
	{
		public enum RATING_TYPE
		{
			CAREER = 1,
			SOLDIERS = 2,
			ATTACK = 3,
			DEFENSE = 4
		}

		public int type;
		public int page;
		public int onPage;
		public int numRecords;
		// поиск по имени; null - без поиска
		public string userName;
		// место -> запись
		public Dictionary<int, RatingRecord> records = new Dictionary<int, RatingRecord>();
	}
}
