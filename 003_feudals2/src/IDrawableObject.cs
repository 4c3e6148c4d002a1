namespace feudals2
{
    // Marks the items of the map scene (tiles, layers, object positions, collections)
    public interface IDrawableObject
    {
    }
}
