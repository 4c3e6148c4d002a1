// Replacement of NGUI (the project's modified copy): UIProgressBar, a value from 0 to 1; its change callbacks see it as UIProgressBar.current.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float amount = 1f;

	public float value
	{
		get { return amount; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (amount == v) return;
			amount = v;
			if (!enabled || !gameObject.activeInHierarchy) return;   // a hidden bar tells no one
			// NGUI fires only when no bar is current; here nested changes fire too.
			UIProgressBar before = current;
			current = this;
			if (onChange.Count > 0) EventDelegate.Execute(onChange); else sceneOnChange();
			current = before;
		}
	}

	// Where nothing else is wired, the scene wired the bar's onChange to UIScrollbarLabel.onUpdateScrollbar of the label
	// beside it: the first one under the bar itself (the resource cards) or its nearest ancestor that holds one (the unit cards).
	void sceneOnChange()
	{
		for (Transform t = transform; t != null; t = t.parent)
			foreach (MonoBehaviour label in t.gameObject.GetComponentsInChildren<MonoBehaviour>(true))
				if (label.GetType().Name == "UIScrollbarLabel")
				{
					label.gameObject.SendMessage("onUpdateScrollbar");
					return;
				}
	}
}
