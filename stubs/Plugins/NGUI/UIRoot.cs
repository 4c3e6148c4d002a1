// Replacement of NGUI (the project's modified copy): UIRoot, the root of the UI, of a fixed height in virtual pixels.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 1152;

	public int activeHeight { get { return manualHeight; } }

	// Virtual pixels per screen pixel.
	public float pixelSizeAdjustment { get { return (float)activeHeight / Screen.height; } }
}
