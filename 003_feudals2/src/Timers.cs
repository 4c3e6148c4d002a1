namespace feudals2 {
	public class Timers {

		internal Timers(Com.synelix.proto.TimerList p) {
			id = p.Id;
			description = LocalizedStrings.getString(p.Description, p.DescriptionParam1);
			amount = p.Amount;
			cost = p.Cost;
			image = p.Image;
			imageMini = "mini_" + p.Image;
		}

		public int id;

		/** Описание таймера. */
		public string description;

		/** Время жизни таймера. */
		public int amount;

		/** Стоимость таймера. */
		public int cost;

		/** Название картинки для таймера. */
		public string image;

		/** Название уменьшенной картинки для таймера. */
		public string imageMini;

		public int marketingType;
	}
}
