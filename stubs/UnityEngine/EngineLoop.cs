// Stand-in of the Unity engine (UnityEngine) -- the stand-in's own addition, not a Unity API: the driver with which
// the host program runs frames as the engine would (Start, FixedUpdate, Update, coroutines, LateUpdate, Destroy).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();

        // set by Application.Quit: the host ends the run
        public static bool QuitRequested { get; internal set; }

        public static void Frame(float deltaTime)
        {
            Time.advance(deltaTime);
            foreach (MonoBehaviour mb in MonoBehaviour.all.ToArray())
                if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    mb.callMessage("Start");
                }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                send("FixedUpdate");
            }
            send("Update");
            Coroutine.stepAll();
            send("LateUpdate");
            foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
                if (d.Value <= Time.time)
                {
                    pendingDestroys.Remove(d);
                    Object.DestroyImmediate(d.Key);
                }
            Input.endFrame();
        }

        static void send(string message)
        {
            foreach (MonoBehaviour mb in MonoBehaviour.all.ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) mb.callMessage(message);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in MonoBehaviour.all.ToArray())
                if (!mb.destroyed && mb.awoken) mb.callMessage("OnApplicationQuit");
        }
    }
}
