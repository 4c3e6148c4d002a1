using System.Collections.Generic;
using UnityEngine;

// Texts drawn on the scene with a font (the TestAPI debug page)
public class FontAPIScript
{
    private readonly List<FontForObject> texts = new List<FontForObject>();

    public FontForObject DrawFont(string text, string font, int size, Vector3 position, Color color)
    {
        FontForObject f = new FontForObject();
        f.Text = text;
        f.Font = font;
        f.Size = size;
        f.Position = position;
        f.ColorText = color;
        texts.Add(f);
        return f;
    }

    public void Remove(FontForObject f)
    {
        texts.Remove(f);
    }
}
