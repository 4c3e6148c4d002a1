// Clipping of a sprite's sides in pixels
public class Clipped
{
    public float left, top, right, bottom;

    public Clipped(float left, float top, float right, float bottom)
    {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
    }
}
