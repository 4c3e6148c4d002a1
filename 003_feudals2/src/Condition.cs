namespace feudals2 {
	/// <summary>
	/// Condition.
	/// </summary>
	public class Condition {

		/// <summary>
		/// The identifier.
		/// </summary>
		public int id;
		/// <summary>
		/// The type.
		/// </summary>
		public int type;
		/// <summary>
		/// The data.
		/// </summary>
		public int data;

		internal Condition (Com.synelix.proto.Condition p)
		{
			id = p.Id;
			type = p.Type;
			this.data = p.Data;
		}
	}
}
