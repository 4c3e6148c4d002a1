using System.Collections.Generic;
using UnityEngine;

// The sprites of the texture atlases by image name. Atlas art is not part of the project: every image is a
// blank placeholder of size 0.
public class AtlasManager
{
    private static readonly Dictionary<string, TextureAtlas> textures = new Dictionary<string, TextureAtlas>();

    public static TextureAtlas GetTexture(string imageName)
    {
        TextureAtlas texture;
        if (imageName == null)
            imageName = string.Empty;
        if (!textures.TryGetValue(imageName, out texture))
        {
            texture = new TextureAtlas();
            texture.Name = imageName;
            texture.NameAtlas = string.Empty;
            texture.Frame = new Rect(0, 0, 0, 0);
            textures.Add(imageName, texture);
        }
        return texture;
    }
}
