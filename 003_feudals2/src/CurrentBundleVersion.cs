    /// <summary>
    /// Exposes one shared, read-only integer version value, fixed at 12.
    /// </summary>
    public static class CurrentBundleVersion{
		public static readonly int version = 12;
	}
