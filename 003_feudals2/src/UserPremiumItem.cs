/*
 * Links a user to a premium item and its count.
 */
namespace feudals2 {
	public class UserPremiumItem {
		
		public UserPremiumItem(JSONObject jso) {
			if (!jso.isNull("id")){
				this.id = jso.getInt("id");
			}
			if (!jso.isNull("user_id")){
				this.userId = jso.getInt("user_id");
			}
			if (!jso.isNull("item_count")){
				this.count = jso.getInt("item_count");
			}
			if (!jso.isNull("item_id")){
				int shift=jso.getInt("item_id");
				// The item is resolved from GameState.dicPremiumItems, and an unknown item id
				// leaves item null.
				if (GameState.dicPremiumItems.ContainsKey(shift)) {

					this.item = GameState.dicPremiumItems[jso.getInt("item_id")];
				}
			}
						
		}
		
		/// <summary>
		/// Builds a placeholder for the current user holding none of the item, with id -1.
		/// </summary>
		public UserPremiumItem(PremiumItem item) {
			this.item = item;
			this.count = 0;
			this.userId = GameState.currentUser.id;
			this.id = -1;
		}

		public int id;

		public int userId;

		public int count;

		public PremiumItem item;
	}
}
