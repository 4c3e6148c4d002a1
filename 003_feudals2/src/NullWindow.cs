/*
 * Sizes the object's collider to its sprite at start, then, on the first frame closeFlag is true,
 * attaches a close-click handler built from the control registered under this object's name.
 */
using UnityEngine;
using feudals2;

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(BoxCollider))]
public class NullWindow : MonoBehaviour
{
    public bool closeFlag = false;
    public bool resizeCollider = true;
    public bool showNormalState = true;

    private bool oneClick = true;

    void Start()
    {
        var boxCollider = gameObject.GetComponent<BoxCollider>();
        var sprite = gameObject.GetComponent<UISprite>();

        boxCollider.size = (Vector3)sprite.localSize;

        if (gameObject.GetComponent<ButtonClick>() == null)
            gameObject.AddComponent<ButtonClick>();
    }

       void Update()
       {
           // oneClick ensures the handler is set once, even if closeFlag stays true on later
           // frames.
           if (oneClick)
           {
               if (closeFlag)
               {
                   ControlCollection.setOnClick(gameObject, new ICloseClick(ControlCollection.getInstance().getNamedControl(gameObject.name), showNormalState));
                   oneClick = false;
               }
           }
       }
}
