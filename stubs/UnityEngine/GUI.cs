// Stand-in of the Unity engine (UnityEngine): GUI, the immediate-mode debug widgets (nothing is drawn, nothing is clicked).
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        /// <summary>
        /// Always false here; Unity returns true on a click.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static string TextField(Rect position, string text) { return text; }
        public static string TextArea(Rect position, string text) { return text; }
        public static bool Toggle(Rect position, bool value, string text) { return value; }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
    }
}
