// Stand-in of the Unity engine (UnityEngine): Screen (1280x720).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static bool fullScreen = true;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }
}
