// RectangularArrays.cs
// It is a dynamic hack that replaces
// int[,,] with int[][][]

internal static class RectangularArrays
{
    /// <summary>
    /// Builds a jagged array of Size1 rows with Size2 null tile references each; for example (3,4)
    /// gives three separate four-entry arrays indexed [row][col].
    /// </summary>
    internal static feudals2.WorldMapTile[][] ReturnRectangularWorldMapTileArray(int Size1, int Size2)
    {
        feudals2.WorldMapTile[][] newArray = new feudals2.WorldMapTile[Size1][];
        for (int array1 = 0; array1 < Size1; array1++)
        {
            newArray[array1] = new feudals2.WorldMapTile[Size2];
        }

        return newArray;
    }
    
    /// <summary>
    /// Same jagged layout for sbyte, with every element starting at zero; each row is its own
    /// array.
    /// </summary>
    internal static sbyte[][] ReturnRectangularSbyteArray(int Size1, int Size2)
    {
        sbyte[][] newArray = new sbyte[Size1][];
        for (int array1 = 0; array1 < Size1; array1++)
        {
            newArray[array1] = new sbyte[Size2];
        }

        return newArray;
    }
}
