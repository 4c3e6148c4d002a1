namespace feudals2
{
    public class Actions
    {
        // MapObject.type of the wall pieces (VisibleMap.objects.getAllObjectsByType(7))
        public const int OBJECT_TYPE_WALL = 7;
    }
}
