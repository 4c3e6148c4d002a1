// Replacement of NGUI (the project's modified copy): UIPanel, the clipped area of a scroll view.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);

	public float width { get { return baseClipRegion.z; } }
	public float height { get { return baseClipRegion.w; } }
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetRect(float x, float y, float width, float height)
	{
		baseClipRegion = new Vector4(x, y, width, height);
	}

	// Bottom-left, top-left, top-right, bottom-right corners of the clipped area, in world space.
	public Vector3[] worldCorners
	{
		get
		{
			float x0 = baseClipRegion.x - width / 2, x1 = baseClipRegion.x + width / 2;
			float y0 = baseClipRegion.y - height / 2, y1 = baseClipRegion.y + height / 2;
			return new Vector3[] {
				transform.TransformPoint(new Vector3(x0, y0)), transform.TransformPoint(new Vector3(x0, y1)),
				transform.TransformPoint(new Vector3(x1, y1)), transform.TransformPoint(new Vector3(x1, y0)) };
		}
	}
}
