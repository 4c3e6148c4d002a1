namespace feudals2
{
    // Values of GameState.aspectRatio (TestAPI: 2 when width/height < 1.66, UI root 1200 high)
    public class AspectRatios
    {
        public const int Wide = 1;
        public const int Standart = 2;
    }
}
