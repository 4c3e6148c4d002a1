/*
 * Builds a user's bonus from JSON, copying the keys that are present and leaving absent ones at
 * their defaults.
 */
namespace feudals2 {
	public class UserBonus {

		public UserBonus(JSONObject jsonBonus) {
			if (!jsonBonus.isNull("id")){
				this.id = jsonBonus.getInt("id");
			}
			if (!jsonBonus.isNull("user_id")){
				this.userId = jsonBonus.getInt("user_id");
			}
			if (!jsonBonus.isNull("made")){
				this.made = jsonBonus.getInt("made");
			}
			if (!jsonBonus.isNull("expire")){
				this.expire = jsonBonus.getInt("expire");
			}
			if (!jsonBonus.isNull("notice")){
				this.notice = jsonBonus.getInt("notice");
			}
			if (!jsonBonus.isNull("bonus_id")){
				this.bonusId = jsonBonus.getInt("bonus_id");
			}
			// stoped is true only when the key is present and equals 1; a missing key or any other
			// value gives false.
			if (!jsonBonus.isNull("stoped") && jsonBonus.getInt("stoped") == 1){
				this.stoped = true;
			}else{
				this.stoped = false;
			}
			// A Bonus is created only when both type and amount are present; otherwise bonus stays
			// null.
			if (!jsonBonus.isNull("bonus_type") && !jsonBonus.isNull("bonus_amount")){
				this.bonus = new Bonus(jsonBonus.getInt("bonus_type"), (float)jsonBonus.getDouble("bonus_amount"));

			}
		}

		public int id;

		public int userId;

		public Bonus bonus;

		public long made;

		public long expire;

		public int notice;

		public bool stoped; 

		public int bonusId;
	}
}
