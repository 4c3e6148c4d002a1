namespace feudals2
{
    public class GoldPlate
    {
        // item id of gold (room cost: items[2001] = CostGold)
        public const int GOLD_PLATE_ID = 2001;
    }
}
