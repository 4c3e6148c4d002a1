// Stand-in of the Unity engine (UnityEngine): Input; the host program sets it with the Simulate* calls
// (the stand-in's own addition), which last one frame; the mouse position stays where it was put.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly List<Touch> frameTouches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>();

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return frameTouches.Count; } }
        public static Touch[] touches { get { return frameTouches.ToArray(); } }

        public static Touch GetTouch(int index) { return frameTouches[index]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons.Contains(button); }

        // no wheel or joystick here
        public static float GetAxis(string axisName) { return 0f; }

        public static void SimulateTouch(Vector2 position, TouchPhase phase)
        {
            Touch t = new Touch();
            t.position = position;
            t.phase = phase;
            frameTouches.Add(t);
        }

        public static void SimulateKeyDown(KeyCode key) { keys.Add(key); }

        public static void SimulateMousePosition(Vector3 position) { mousePosition = position; }

        public static void SimulateMouseButton(int button) { buttons.Add(button); }

        internal static void endFrame()
        {
            frameTouches.Clear();
            keys.Clear();
            buttons.Clear();
        }
    }
}
