namespace feudals2
{
    // What the user's touch is doing on the map
    public enum UserAction
    {
        NONE,
        TAP,
        MOVE,
        SCROLL,
        SCALE
    }
}
