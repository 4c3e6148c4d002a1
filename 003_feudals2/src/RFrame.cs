using UnityEngine;

// A sprite of the scene: one frame (image of an atlas) at a position
public abstract class RFrame : MonoBehaviour
{
    // the drawing order of the sprite
    public class SpriteOrder
    {
        public int sortingOrder;
    }

    public readonly SpriteOrder renderer = new SpriteOrder();
    public int frameNumber;
    public bool isBaseMaterial;
    public string NameShader;
    public Color ColorTexture = Color.white;
    public Clipped ClippedSprite;
    public Vector3 OffsetPosition;
    public Vector2 lastPosition;

    private string nameTexture;
    private Vector3 position;
    private Vector3 scale = Vector3.one;

    public TextureAtlas AtlasTexture { get; private set; }

    public string NameTexture
    {
        get { return nameTexture; }
        set
        {
            nameTexture = value;
            AtlasTexture = AtlasManager.GetTexture(value);
        }
    }

    public Vector3 Position
    {
        get { return position; }
        set
        {
            position = value;
            transform.localPosition = value;
        }
    }

    public Vector3 Scale
    {
        get { return scale; }
        set
        {
            scale = value;
            transform.localScale = value;
        }
    }

    // the drawing point of the object the frame belongs to: the frame moves with it
    public Vector2 LastPosition
    {
        get { return lastPosition; }
        set
        {
            Position = new Vector3(position.x + value.x - lastPosition.x, position.y + value.y - lastPosition.y, position.z);
            lastPosition = value;
        }
    }
}
