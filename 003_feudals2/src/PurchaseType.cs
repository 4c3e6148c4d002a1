namespace feudals2
{
	/// <summary>
	/// Цена покупки за кристаллы (DataPack.PurchaseTypes) </summary>
	public class PurchaseType
	{
		public int id;
		public int cost;

		internal PurchaseType(Com.synelix.proto.InfoPurchaseType p)
		{
			id = p.Id;
			cost = p.Cost;
		}
	}
}
