// Stand-in of the Unity engine (UnityEngine): Sprite, a plain value (nothing is rendered).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
