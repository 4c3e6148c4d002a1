namespace feudals2
{
    // Float rectangle by its sides (start and end of a viewport move)
    public class RectF
    {
        public float left, top, right, bottom;
    }
}
