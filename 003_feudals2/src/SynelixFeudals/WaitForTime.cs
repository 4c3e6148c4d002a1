namespace SynelixFeudals
{
    // Yielded by a coroutine of the Yielder: it goes on after this many milliseconds (Unity's WaitForSeconds takes seconds).
    public class WaitForTime
    {
        public readonly int milliseconds;

        public WaitForTime(int milliseconds)
        {
            this.milliseconds = milliseconds;
        }
    }
}
