// Stand-in of the Unity engine (UnityEngine): Transform (parent, children, position and scale; rotation is kept but not applied).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Vector3 scale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            parentTo(p);
            if (worldPositionStays)
            {
                localPosition = _parent == null ? pos : _parent.InverseTransformPoint(pos);
                Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
                localScale = new Vector3(div(scale.x, ps.x), div(scale.y, ps.y), div(scale.z, ps.z));
            }
            if (was != gameObject.activeInHierarchy) gameObject.activeChanged(!was);
        }

        internal void parentTo(Transform p)
        {
            if (_parent != null) _parent.children.Remove(this); else GameObject.roots.Remove(gameObject);
            _parent = p;
            if (p != null) p.children.Add(this); else if (!gameObject.destroyed) GameObject.roots.Add(gameObject);
        }

        static float div(float a, float b) { return b == 0 ? a : a / b; }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.parent = null;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        // Finds a child by name or path ("a/b"), inactive ones too. Under an object the scene holds (or its parent does), a child that
        // is not there yet is made on the spot; a new direct child of "UI Root" (a window) starts hidden.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
                if ((t = t.findOrMake(part)) == null) return null;
            return t;
        }

        internal Transform findOrMake(string name)
        {
            foreach (Transform child in children)
                if (child.gameObject.name == name && !child.gameObject.destroyed) return child;
            // an object the code made and put into the scene's tree (a grid of prefab copies) is held by the scene too
            if (!gameObject.scene && (_parent == null || !_parent.gameObject.scene)) return null;
            GameObject go = new GameObject(name);
            go.scene = true;
            if (gameObject.name == "UI Root") go.SetActive(false);
            go.transform.parentTo(this);
            return go.transform;
        }

        internal Transform findDeep(string name)
        {
            if (gameObject.name == name) return this;
            foreach (Transform child in children)
            {
                Transform found = child.findDeep(name);
                if (found != null) return found;
            }
            return null;
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = p - position;
            return new Vector3(div(d.x, s.x), div(d.y, s.y), div(d.z, s.z));
        }

        public void Translate(Vector3 translation) { localPosition += translation; }
    }
}
