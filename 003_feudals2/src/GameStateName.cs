namespace feudals2
{
    // GameState.currentState outside the city walls (the world map), where the forest ambience plays
    public enum GameStateName
    {
        FIELD = 4
    }
}
