namespace feudals2
{
	/// <summary>
	/// Виды рейтинга кланов (GameState.ratingClan.type) </summary>
	public class RatingClan
	{
		public enum RATING_CLAN_TYPE
		{
			RESOURCES = 1,
			GOLD = 2,
			EVENT = 3,
			INSIDE = 4
		}
	}
}
