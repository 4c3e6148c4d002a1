namespace feudals2
{
    // Type of a map object in server notifications (WorldMap: tile state 4 = clan hall)
    public enum ObjectType
    {
        OBJECTTYPE_CLANHALL = 4
    }
}
