/*
 * One row of a rating page: a player, clan or clan hall with its points and place, and the clan it
 * belongs to.
 */
namespace feudals2
{
	/// <summary>
	/// Строка рейтинга: игрок (клан, ратуша), очки и место </summary>
	public class RatingRecord
	{
		public int userId;
		public string userName;
		public int points;
		public int place;
		public int clanId;
		public string clanName;
		// 1 - закрытый клан
		public int privacy;

		public RatingRecord(int userId, string userName, int points, int place, int clanId, string clanName)
		{
			this.userId = userId;
			this.userName = userName;
			this.points = points;
			this.place = place;
			this.clanId = clanId;
			this.clanName = clanName;
		}

		/// <summary>
		/// Chains to the six-argument constructor, then sets privacy; the shorter constructor
		/// leaves privacy at 0, not a closed clan.
		/// </summary>
		public RatingRecord(int userId, string userName, int points, int place, int clanId, string clanName, int privacy)
			: this(userId, userName, points, place, clanId, clanName)
		{
			this.privacy = privacy;
		}
	}
}
