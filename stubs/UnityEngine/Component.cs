// Stand-in of the Unity engine (UnityEngine): Component, a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        internal override void destroy()
        {
            // Destroying the Transform destroys its whole GameObject here, whereas Unity refuses
            // and logs an error.
            if (this is Transform) { go.destroy(); return; }
            destroyComponent(go.activeInHierarchy);
        }

        internal virtual void destroyComponent(bool wasActive)
        {
            destroyed = true;
            go.components.Remove(this);
        }

        internal virtual Component clone()
        {
            Component c = (Component)MemberwiseClone();
            c.destroyed = false;
            return c;
        }
    }
}
