namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Магазин Одноклассников: SKU прайса PriceListNew.PLS[1]; UpdateCallback запрашивает их цены </summary>
	public class MPodnoklassniki
	{
		public List<string> skuNames;

		public MPodnoklassniki(List<string> skuNames)
		{
			this.skuNames = skuNames;
		}

		public Synelix.BooleanSynelixCallbackA<List<string>> UpdateCallback { get; set; }
	}
}
