/// <summary>
/// Mutable integer 2D coordinate with in-place set, negate and offset; the double and decimal
/// constructors truncate toward zero when casting, so (2.9, -2.9) becomes (2, -2).
/// </summary>
public class Point
{
    public int x;
    public int y;

    public Point() { }
    public Point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
    public Point(Point p)
    {
        this.x = p.x;
        this.y = p.y;
    }
    public Point(double x, double y)
    {
        this.x = (int)x;
        this.y = (int)y;
    }
    public Point(decimal x, decimal y)
    {
        this.x = (int)x;
        this.y = (int)y;
    }

    public void set(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
    public void negate()
    {
        this.x = -x;
        this.y = -y;
    }
    public void offset(int dx, int dy)
    {
        this.x += dx;
        this.y += dy;
    }
}
