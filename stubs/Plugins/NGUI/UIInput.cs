// Replacement of NGUI (the project's modified copy): UIInput, a text field; its change and submit callbacks see it as UIInput.current.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public bool isSelected;

	string text = "";

	public string value
	{
		get { return text; }
		set
		{
			if (value == null) value = "";
			if (text == value) return;
			text = value;
			// it shows its text in its label (the child "Label" of the prefab)
			Transform child = transform.Find("Label");
			UILabel shown = child != null ? child.GetComponent<UILabel>() : null;
			if (shown != null) shown.text = text;
			Notify(onChange);
		}
	}

	// What the Enter key does.
	public void Submit()
	{
		Notify(onSubmit);
	}

	void Notify(List<EventDelegate> list)
	{
		UIInput before = current;
		current = this;
		EventDelegate.Execute(list);
		current = before;
	}
}
