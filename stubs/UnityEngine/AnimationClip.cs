// Stand-in of the Unity engine (UnityEngine): AnimationClip, a plain value (its curves are not played).
using System;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
    }
}
