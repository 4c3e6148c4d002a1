using UnityEngine;

// A text drawn on the scene by FontAPIScript
public class FontForObject
{
    public string Text;
    public string Font;
    public int Size;
    public Vector3 Position;
    public Color ColorText;
}
