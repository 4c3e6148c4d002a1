// Stand-in of the Unity engine (UnityEngine): Texture, a plain value (nothing is rendered).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
