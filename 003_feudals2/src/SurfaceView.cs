/*
 * Offers planar distance helpers and a small touch record pairing a position with a phase. The
 * Vector3 overload ignores z, so (0,0,5) and (3,4,0) are 5 apart.
 */
using System;
using UnityEngine;

namespace feudals2
{
    public class SurfaceView
    {
        public const int WINDOW_RED_SIZE = 5;
        public const int WINDOW_GREEN_SIZE = 6;
        public const int WINDOW_BLUE_SIZE = 5;

        private API api;

        public SurfaceView()
        {
        }

        public static float getDistance(Vector2 p1, Vector2 p2)
        {
            return (float) Math.Sqrt(
                (Math.Pow((p1.x - p2.x), 2) + Math.Pow((p1.y - p2.y), 2)));
        }

        public static float getDistance(Vector3 p1, Vector3 p2)
        {
            return (float) Math.Sqrt(
                (Math.Pow((p1.x - p2.x), 2) + Math.Pow((p1.y - p2.y), 2)));
        }

        public class TouchWrapper
        {
            public Vector2 position;
            public TouchPhase phase;

            public TouchWrapper(Vector2 position, TouchPhase state)
            {
                this.position = position;
                phase = state;
            }
        }
    }
}
