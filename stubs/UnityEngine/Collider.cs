// Stand-in of the Unity engine (UnityEngine): Collider, the part that takes touches (its enabled flag only).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
