/*
 * Holds a clan id and a user id and sends both to PostHelper.requestInviteDecline when clicked.
 */
namespace feudals2 {
	public class IDeclineClanInviteClick : IClick {
		private int clanId;
		private int userId;
		
		public IDeclineClanInviteClick(int clanId, int userId) {
			this.clanId = clanId;
			this.userId = userId;
		}
		
		public void onClick() {
			PostHelper.requestInviteDecline(clanId, userId);
		}
	}
}
