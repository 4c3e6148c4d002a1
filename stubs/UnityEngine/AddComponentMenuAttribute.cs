// Stand-in of the Unity engine (UnityEngine): the attribute AddComponentMenu (no effect here).
using System;

namespace UnityEngine
{
    public sealed class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}
