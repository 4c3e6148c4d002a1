using UnityEngine;

namespace feudals2
{
    // Base of everything the map draws (MapObject, AnimatedObject, WorldMap): its size in pixels
    public class BaseDrawableObject
    {
        public Vector3 size = new Vector3();
    }
}
