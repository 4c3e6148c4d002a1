// Stand-in of the Unity engine (UnityEngine): Animation, holding its clips by name (nothing is animated).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public bool Play(string animation) { return true; }
        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        public void RemoveClip(string clipName) { clips.Remove(clipName); }
    }
}
