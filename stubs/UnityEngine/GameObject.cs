// Stand-in of the Unity engine (UnityEngine): GameObject, with the scene that is not written (objects looked up by name are made on the spot).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly Transform _transform;
        bool _activeSelf = true;
        // true for objects the scene holds (made on the spot by a lookup, and the copies of such objects, i.e. of the
        // scene's prefabs): a GetComponent<T>() on them adds T, and a child looked up by name under them is made.
        internal bool scene;

        public int layer;
        public bool isStatic;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            roots.Add(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        [Obsolete("use activeSelf/SetActive")]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy) activeChanged(value);
        }

        // the subtree's scripts wake/enable or disable as their objects become active or inactive
        internal void activeChanged(bool now)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                if (now) mb.activated(); else if (mb.enabled && mb.awoken) { mb.stopCoroutines(); mb.callMessage("OnDisable"); }
            }
            foreach (Transform child in _transform.children.ToArray())
                if (child.gameObject._activeSelf) child.gameObject.activeChanged(now);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return _transform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            // Unity's serializer leaves no public list of a script null: an empty one; on the scene's objects every serialized
            // list and array is empty, not null (as the scene's loading leaves them)
            foreach (FieldInfo f in componentType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                bool list = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>);
                bool serialized = scene && (f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), true)) && !f.IsNotSerialized;
                if (f.GetValue(c) == null && (list && f.IsPublic || serialized && (list || f.FieldType.IsArray)))
                    f.SetValue(c, list ? Activator.CreateInstance(f.FieldType) : Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                MonoBehaviour.all.Add(mb);
                if (activeInHierarchy) mb.activated();
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>
        /// Unity's GetComponent only searches and gives null when nothing matches, while this stub
        /// adds the missing component on objects flagged as scene objects.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // the scene would have held it
            if (scene && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return AddComponent(type);
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            collect(list, includeInactive);
            return list.ToArray();
        }

        void collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in _transform.children) child.gameObject.collect(list, includeInactive);
        }

        public void SendMessage(string methodName)
        {
            // Unity's SendMessage logs an error by default when no component has a method of that
            // name, while here a message with no receiver does nothing.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).callMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            // Unity also calls a parameterless method of that name and ignores the value, while
            // this stub only looks for a method taking exactly one argument.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).callMessage(methodName, value);
        }

        // Looks an object up by name or path ("UI Root/Camera") among all objects, inactive ones too;
        // one that is not there yet is made on the spot (the scene would have held it).
        public static GameObject Find(string name)
        {
            // Unity's Find skips inactive objects and gives null for a name it can't find, while
            // this stub searches inactive objects too and makes an object when none matches.
            string[] parts = name.TrimStart('/').Split('/');
            GameObject first = null;
            foreach (GameObject root in roots.ToArray())
                if (!root.destroyed && root.name == parts[0]) { first = root; break; }
            if (first == null && parts.Length == 1 && !name.StartsWith("/"))
                foreach (GameObject root in roots.ToArray())
                {
                    Transform found = root.destroyed ? null : root._transform.findDeep(parts[0]);
                    if (found != null) { first = found.gameObject; break; }
                }
            if (first == null)
            {
                first = new GameObject(parts[0]);
                first.scene = true;
            }
            Transform t = first.transform;
            for (int i = 1; i < parts.Length; i++) t = t.findOrMake(parts[i]);
            return t.gameObject;
        }

        internal override void destroy()
        {
            if (destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in _transform.children.ToArray()) child.gameObject.destroy();
            foreach (Component c in components.ToArray()) c.destroyComponent(wasActive);
            _transform.parentTo(null);
            roots.Remove(this);
            destroyed = true;
        }

        // the deep copy made by Object.Instantiate
        internal GameObject copy()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject result = copyTree(map);
            result.name = name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (!(o is Component) || o is Transform) continue;
                for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object v = f.GetValue(o) as Object;
                        Object mapped;
                        if ((object)v != null && map.TryGetValue(v, out mapped)) f.SetValue(o, mapped);
                    }
            }
            if (result.activeInHierarchy) result.activeChanged(true);
            return result;
        }

        GameObject copyTree(Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(name);
            map[this] = go;
            map[_transform] = go._transform;
            go._activeSelf = _activeSelf;
            go.layer = layer;
            go.isStatic = isStatic;
            go.scene = scene;
            go._transform.localPosition = _transform.localPosition;
            go._transform.localScale = _transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = c.clone();
                cc.gameObject = go;
                go.components.Add(cc);
                map[c] = cc;
                if (cc is MonoBehaviour) MonoBehaviour.all.Add((MonoBehaviour)cc);
            }
            foreach (Transform child in _transform.children)
            {
                if (child.gameObject.destroyed) continue;
                GameObject cgo = child.gameObject.copyTree(map);
                cgo._transform.parentTo(go._transform);
            }
            return go;
        }
    }
}
