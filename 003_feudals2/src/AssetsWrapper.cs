using UnityEngine;

namespace feudals2
{
    // Reads the game's binary assets ("bin/<map object>", "bmap/newmap") as Unity would: from Resources
    // (the file Application.dataPath/Resources/<name>.bytes). A missing map object (bin/) is a blank placeholder:
    // zeros, which MapObject/AnimatedObject read as a 1x1 object without layers; any other missing file is null.
    public class AssetsWrapper
    {
        private const int BLANK_MAP_OBJECT_SIZE = 64;

        public static ReadBinaryData getDataReader(string filename)
        {
            TextAsset asset = Resources.Load(filename) as TextAsset;
            if (asset != null)
                return new ReadBinaryData(asset.bytes);
            return filename.StartsWith("bin/") ? new ReadBinaryData(new byte[BLANK_MAP_OBJECT_SIZE]) : null;
        }
    }
}
