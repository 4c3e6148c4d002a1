// Replacement of NGUI (the project's modified copy): UIInput, a text field; its change and submit callbacks see it as UIInput.current.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public bool isSelected;
	// the label that shows the value (the scene's; else a label on the same object)
	public UILabel label;

	string text = "";

	public string value
	{
		get { return text; }
		set
		{
			if (value == null) value = "";
			if (text == value) return;
			text = value;
			if (label == null && gameObject.GetComponents<UILabel>().Length > 0) label = gameObject.GetComponents<UILabel>()[0];
			if (label != null) label.text = text;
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
