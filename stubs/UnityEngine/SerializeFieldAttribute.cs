// Stand-in of the Unity engine (UnityEngine): the attribute SerializeField (no effect here).
using System;

namespace UnityEngine
{
    public sealed class SerializeFieldAttribute : Attribute
    {
    }
}
