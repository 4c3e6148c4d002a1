namespace feudals2
{
    // Scene types of LightMapTileObject (indexes of its SceneNames: "BGI" ground tiles, "MTO" tile objects, "CLS" styles)
    public class TileIds
    {
        public const int L2TILES = 0;
        public const int TILES_OBJECTS = 2;
        public const int STYLES_OBJECTS = 5;
    }
}
