using System;
using UnityEngine;

namespace feudals2
{
    // Rectangle by its sides (Java port); map viewports have top > bottom, image areas top < bottom
    public class Rectangle
    {
        public float left, top, right, bottom;

        public Rectangle(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        // the colour is the outline of the debug drawing
        public Rectangle(float left, float top, float right, float bottom, Color color) : this(left, top, right, bottom) { }

        public float width() { return Math.Abs(right - left); }

        public float height() { return Math.Abs(bottom - top); }

        public float Width { get { return width(); } set { right = left + value; } }

        public float Height { get { return height(); } set { bottom = top + value; } }

        // an area of a map object's bin file: left, top, right, bottom
        public static Rectangle fromStream(ReadBinaryData input)
        {
            int l = input.ReadInt();
            int t = input.ReadInt();
            int r = input.ReadInt();
            int b = input.ReadInt();
            return new Rectangle(l, t, r, b);
        }
    }
}
