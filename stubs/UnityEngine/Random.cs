// Stand-in of the Unity engine (UnityEngine): Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Here value never reaches 1 and float Range never reaches max, unlike Unity, where both
        /// ends are included.
        /// </summary>
        public static float value { get { return (float)random.NextDouble(); } }

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }
}
