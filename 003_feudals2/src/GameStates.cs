namespace feudals2
{
    // Values of GameState.currentState: 3 city, 4 world map
    public class GameStates
    {
        public const int WORLD_MAP = 4;
    }
}
