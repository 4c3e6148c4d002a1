namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Магазин Google Play: SKU прайса PriceListNew.PLS[0]; UpdateCallback запрашивает их цены у магазина </summary>
	public class MPgooglePlay
	{
		public List<string> skuNames;

		public MPgooglePlay(List<string> skuNames)
		{
			this.skuNames = skuNames;
		}

		public Synelix.BooleanSynelixCallbackA<List<string>> UpdateCallback { get; set; }
	}
}
