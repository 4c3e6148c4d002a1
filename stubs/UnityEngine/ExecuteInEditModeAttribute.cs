// Stand-in of the Unity engine (UnityEngine): the attribute ExecuteInEditMode (no effect here).
using System;

namespace UnityEngine
{
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }
}
