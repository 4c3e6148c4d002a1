namespace feudals2
{
	/// <summary>
	/// Виды рейтинга ратуш (GameState.ratingClanHall.type) </summary>
	public class RatingClanHall
	{
		public enum RATING_CLAN_HALL_TYPE
		{
			RESOURCES = 1,
			GOLD = 2,
			EVENT = 3,
			INSIDE = 4
		}
	}
}
