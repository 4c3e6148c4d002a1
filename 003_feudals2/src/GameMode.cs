namespace feudals2
{
    // Values of GameState.gameMode (ControlHelper: constructor mode on = 1, off = 0)
    public class GameMode
    {
        public const int FORTRESS_BUILDING = 1;
    }
}
