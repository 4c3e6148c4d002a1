// Stand-in of the Unity engine (UnityEngine): MonoBehaviour, a script; its messages (Awake, Start, Update ...) are found by reflection, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unity refuses to start a coroutine on an inactive object and logs an error, while
            // this stub starts it and runs its first step without checking the object's state.
            Coroutine c = new Coroutine(this, routine);
            Coroutine.running.Add(c);
            c.step();
            return c;
        }

        internal void stopCoroutines()
        {
            foreach (Coroutine c in Coroutine.running)
                if (c.owner == this) c.stop();
        }

        // the object became active (or the script was added to an active object)
        internal void activated()
        {
            if (!awoken)
            {
                awoken = true;
                callMessage("Awake");
                if (destroyed) return;
            }
            if (enabled) callMessage("OnEnable");
        }

        // a message (SendMessage): the script's method of that name taking these arguments
        internal void callMessage(string name, params object[] args)
        {
            MethodInfo m = find(name, args.Length);
            if (m == null) return;
            try
            {
                object result = m.Invoke(this, args.Length == 0 ? null : args);
                if (result is IEnumerator) StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        MethodInfo find(string name, int argCount)
        {
            Dictionary<string, MethodInfo> byName;
            if (!messages.TryGetValue(GetType(), out byName)) messages[GetType()] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            string key = argCount == 0 ? name : name + "/" + argCount;
            if (!byName.TryGetValue(key, out m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == argCount && !mi.IsGenericMethodDefinition) { m = mi; break; }
                byName[key] = m;
            }
            return m;
        }

        internal override void destroyComponent(bool wasActive)
        {
            if (awoken && wasActive && enabled) callMessage("OnDisable");
            if (awoken) callMessage("OnDestroy");
            stopCoroutines();
            base.destroyComponent(wasActive);
            all.Remove(this);
        }

        internal override Component clone()
        {
            MonoBehaviour c = (MonoBehaviour)base.clone();
            c.awoken = c.started = false;
            return c;
        }
    }
}
