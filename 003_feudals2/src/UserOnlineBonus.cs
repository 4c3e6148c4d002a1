/*
 * Holds a user's online-bonus award, starting at level 1 with finishTime 500.
 */
namespace feudals2 {
	public class UserOnlineBonus {

		public int userId;

		public int level = 1;

		public PremiumItem award;

		public long startTime;

		public long finishTime = 500;
	}
}
