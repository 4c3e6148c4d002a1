namespace feudals2
{
	/// <summary>
	/// Пакет наёмников (DataPack.Mercenaries; amount, amountMax и цена обновляются из ответа сервера) </summary>
	public class Mercenaries
	{
		public int id;
		public TroopInfo troopInfo;
		public int marketingType;
		public int cost;
		public double productionTime;
		public int amount;
		public int amountMax;
		// число воинов в пакете
		public int count;

		internal Mercenaries(Com.synelix.proto.InfoMercenary p)
		{
			id = p.Id;
			if (GameState.troopShop.ContainsKey(p.TroopId))
			{
				troopInfo = GameState.troopShop[p.TroopId];
			}
			marketingType = p.MarketingType;
			cost = p.Cost;
			productionTime = p.ProductionTime;
			amount = p.Amount;
			amountMax = p.AmountMax;
			count = p.Amount;
		}
	}
}
