// Stand-in of the Unity engine (UnityEngine): the namespace UnityEngine.SocialPlatforms.Impl, which AnimatedControl.cs
// imports and nothing uses; a namespace of a referenced assembly exists only through a type in it.
namespace UnityEngine.SocialPlatforms.Impl
{
    internal static class SocialPlatformsImpl
    {
    }
}
