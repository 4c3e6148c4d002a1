// Stand-in of the Unity engine (UnityEngine): WaitForSeconds, a coroutine's wait in game time.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
