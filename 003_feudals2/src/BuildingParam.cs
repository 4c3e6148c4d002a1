namespace feudals2
{
	/// <summary>
	/// Состояние разрушенного здания (стены) на карте города </summary>
	public class BuildingParam
	{
		public bool isDestroy;
		public long timeToRestore;
		public long timeDestroy;
		public int realBuildingId;
	}
}
