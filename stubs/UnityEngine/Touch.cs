// Stand-in of the Unity engine (UnityEngine): Touch, one finger on the screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }
}
