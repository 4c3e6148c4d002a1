namespace feudals2
{
    // A placed object whose picture (map object) is to be replaced at the next frame of ObjectsCollection
    public class ReplaceableMapObject
    {
        public ObjectPosition obj;
        public MapObject baseObject;
    }
}
