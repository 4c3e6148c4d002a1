// Stand-in of the Unity engine (UnityEngine): Object, the base of every engine object (name, Destroy, Instantiate).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // Destroy takes effect at the end of the frame, as in Unity (EngineLoop.Frame carries it out).
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null) EngineLoop.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            obj.destroy();
        }

        internal virtual void destroy() { destroyed = true; }

        // A deep copy of a GameObject (or of the GameObject of a Component) with its children and components.
        public static Object Instantiate(Object original)
        {
            if (original is GameObject) return ((GameObject)original).copy();
            if (original is Component)
            {
                Component c = (Component)original;
                GameObject go = c.gameObject.copy();
                return go.components[c.gameObject.components.IndexOf(c)];
            }
            Object o = (Object)original.MemberwiseClone();
            o.destroyed = false;
            return o;
        }

        public override string ToString() { return name; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed;
            bool bn = (object)b == null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object ? this == (Object)other : (other == null && destroyed); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static implicit operator bool(Object o) { return o != null; }
    }
}
