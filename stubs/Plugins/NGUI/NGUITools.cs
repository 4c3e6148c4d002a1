// Replacement of NGUI (the project's modified copy): NGUITools, the helpers for showing, hiding and adding children.
using UnityEngine;

public static class NGUITools
{
	// Shows the object; as NGUI does, when none of its children is shown they are shown too (and so on down).
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state) Activate(go.transform);
		else go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; i++)
			Activate(t.GetChild(i));
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static GameObject AddChild(GameObject parent)
	{
		return AddChildWithoutInstantiating(parent, new GameObject());
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		return AddChildWithoutInstantiating(parent, Object.Instantiate(prefab) as GameObject);
	}

	// The project's own: puts the given object (not a copy) under parent, as AddChild places a new child.
	public static GameObject AddChildWithoutInstantiating(GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return go;
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	// The project's own: puts the given object under parent and leaves its local position, rotation and scale as they were.
	public static GameObject AddChildWithoutTransform(GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return go;
		go.transform.SetParent(parent.transform, false);
		go.layer = parent.layer;
		return go;
	}

	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		// Always Object.Destroy; NGUI calls DestroyImmediate outside play mode.
		Object.Destroy(obj);
	}
}
