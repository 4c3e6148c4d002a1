namespace feudals2
{
    public class GiftPackagesIndicator
    {
        // id of the WorldMapObject that shows a gift package on the map
        public const int TYPE_GIFT_PACKAGE = 1;
    }
}
