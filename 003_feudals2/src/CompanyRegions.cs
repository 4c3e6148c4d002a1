namespace feudals2 {
	/// <summary>
	/// Região de companhia.
	/// </summary>
	public class CompanyRegions {
		/// <summary>
		/// The identifier.
		/// </summary>
		public int id;
		/// <summary>
		/// The name.
		/// </summary>
		public string name;

		internal CompanyRegions (Com.synelix.proto.CompanyRegions m)
		{
			id = m.Id;
			name = LocalizedStrings.getString (m.Name);
		}
	}
}
