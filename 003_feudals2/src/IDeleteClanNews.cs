/*
 * Deletes one news item of the current user's clan by id; ids of zero or below send nothing.
 */
namespace feudals2 {
	public class IDeleteClanNews : IClick {
		private int newId;
		
		public IDeleteClanNews(int newId) {
			this.newId = newId;
		}
		
		public void onClick() {
			if (newId > 0) {
				PostHelper.deleteClanNews(GameState.currentUser.clanId, newId);
			}
		}
	}
}
