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
			UIProgressBar before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}
