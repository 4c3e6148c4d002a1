// Stand-in of the Unity engine (UnityEngine): AudioClip, a plain value (no sound is played).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
