namespace feudals2
{
	using System;

	/// <summary>
	/// Производство войск в здании: когда срок подошёл, перезапрашивает войска города и очередь производства </summary>
	public class UnitProductionEvent : GameEvent
	{
		public int troopId;
		public int troopCount;
		public int cityBuildingId;
		public int cityId;

		// buildTime - секунды; не раньше текущего времени (событие с finishTime 0 GameWorker не выполняет)
		public UnitProductionEvent(UnitProduction up, int cityBuildingId)
			: this(up.buildTime, up.troopId, up.troopCount, cityBuildingId, up.cityId != 0 ? (int)up.cityId : GameState.currentCity.id)
		{
		}

		public UnitProductionEvent(long finishTime, int troopId, int troopCount, int cityBuildingId, int cityId)
			: base(Math.Max(finishTime * 1000L, ServerTimer.getCurrentServerTime()))
		{
			this.troopId = troopId;
			this.troopCount = troopCount;
			this.cityBuildingId = cityBuildingId;
			this.cityId = cityId;
		}

		public override void execute()
		{
			PostHelper.getCityTroopList(cityId);
			PostHelper.getCityTroopProductionQueue(cityId);
		}
	}
}
