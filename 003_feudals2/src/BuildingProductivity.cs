/*
 * Holds one productivity of a building: its productivity type, effect type and amount, as passed
 * to the constructor.
 */
namespace feudals2
{
	/// <summary>
	/// Производительность здания (DataPack.BuildingProductivities) </summary>
	public class BuildingProductivity
	{
		public int productivityType;
		public int effectType;
		public float amount;

		public BuildingProductivity(int productivityType, int effectType, float amount)
		{
			this.productivityType = productivityType;
			this.effectType = effectType;
			this.amount = amount;
		}
	}
}
