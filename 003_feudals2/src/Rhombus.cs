using UnityEngine;

namespace feudals2
{
    // Debug outline of a map tile; the scene has no line renderer, so drawing it shows nothing
    public class Rhombus
    {
        private readonly int x, y;
        private readonly Color color;

        public Rhombus(int x, int y, Color color)
        {
            this.x = x;
            this.y = y;
            this.color = color;
        }

        public void draw()
        {
        }
    }
}
