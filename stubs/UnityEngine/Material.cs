// Stand-in of the Unity engine (UnityEngine): Material, a plain value (nothing is rendered).
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
