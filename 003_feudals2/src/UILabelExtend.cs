/*
 * Fits a label's existing BoxCollider over the label at startup. It moves the collider center by
 * half the label size away from the pivot edge and sets the collider size to the label size.
 * Without a collider it logs an error and changes nothing.
 */
using feudals2;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UILabelExtend : MonoBehaviour
{
    void Start()
    {
        BoxCollider collider = gameObject.GetComponent<BoxCollider>();
        UILabel label = gameObject.GetComponent<UILabel>();

        if(collider == null)
        {
            Log.e(label.name + ": no BoxCollider");
            return;
        }

        UIWidget.Pivot pivot = label.pivot;
        Vector3 size = label.localSize;

        if(pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.BottomLeft )
        {
            // Example: a Left pivot with width 200 moves center.x by +100. Center pivots leave
            // that axis alone.
            collider.center = new Vector3(collider.center.x + size.x / 2, collider.center.y);
        }
        else if(pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.BottomRight )
        {
            collider.center = new Vector3(collider.center.x - size.x / 2, collider.center.y);
        }

        if(pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.TopLeft )
        {
            collider.center = new Vector3(collider.center.x, collider.center.y - size.y / 2);
        }
        else if(pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomRight || pivot == UIWidget.Pivot.BottomLeft)
        {
            collider.center = new Vector3(collider.center.x, collider.center.y + size.y / 2);
        }

        collider.size = label.localSize;
    }
}
