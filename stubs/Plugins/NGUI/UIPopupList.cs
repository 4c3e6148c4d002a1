// Replacement of NGUI (the project's modified copy): UIPopupList, a choice among items; until one is chosen it shows the first.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();

	string selection;

	public string value
	{
		get { return selection != null ? selection : (items.Count > 0 ? items[0] : null); }
		set { selection = value; }
	}
}
