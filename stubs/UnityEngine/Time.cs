// Stand-in of the Unity engine (UnityEngine): Time, advanced by EngineLoop.Frame.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float maximumDeltaTime = 0.3333333f;

        internal static void advance(float dt)
        {
            // This adds up the frame times handed in, rather than reading the real clock as Unity
            // does.
            realtimeSinceStartup += dt;
            deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }
}
