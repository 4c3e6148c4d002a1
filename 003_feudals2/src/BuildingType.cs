namespace feudals2
{
    public class BuildingType
    {
        // the market: its specific2 is the tax on sent resources (MarketSellControl reads it from building type 11)
        public const int ARMORY = 11;
    }
}
