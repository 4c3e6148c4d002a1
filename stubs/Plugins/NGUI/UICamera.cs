// Replacement of NGUI (the project's modified copy): UICamera, delivers touches to the UI: Click sends OnClick to an object's scripts.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// The UI object under the pointer, or null when the pointer is over the map.
	public static GameObject hoveredObject;

	// A click on go, as NGUI delivers it (SendMessage "OnClick" to its scripts); a hidden object or a disabled
	// button takes none. Answers whether the click was delivered.
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		foreach (UIButton button in go.GetComponents<UIButton>())
			if (!button.isEnabled) return false;
		hoveredObject = go;
		try
		{
			go.SendMessage("OnClick");
		}
		finally
		{
			hoveredObject = null;
		}
		return true;
	}
}
