// Stand-in of the Unity engine (UnityEngine): BoxCollider, plain values.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}
