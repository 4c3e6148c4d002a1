// Stand-in of the Unity engine (UnityEngine): AnimationCurve, a plain value (nothing is animated).
namespace UnityEngine
{
    public class AnimationCurve
    {
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(); }
    }
}
