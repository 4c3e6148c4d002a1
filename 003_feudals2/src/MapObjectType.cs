namespace feudals2
{
    // MapObject.getObjectType(): 1 read from a bin file, 2 made from an image
    public class MapObjectType
    {
        public const int BUILDING = 1;
    }
}
