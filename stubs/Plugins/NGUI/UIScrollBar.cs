// Replacement of NGUI (the project's modified copy): UIScrollBar, a slider with a thumb.
// The scene's part: as the cards' prefabs do, a change tells the card's "ScrollValue" label (its onUpdateScrollbar):
// a child of the scroll bar (the resource cards) or else one beside it (the unit cards).
using UnityEngine;

public class UIScrollBar : UISlider
{
	void Awake()
	{
		onChange.Add(new EventDelegate(delegate
		{
			Transform bar = current.transform;
			Transform label = null;
			foreach (Transform child in bar) if (child.name == "ScrollValue") label = child;
			if (label == null && bar.parent != null) label = bar.parent.Find("ScrollValue");
			if (label != null) label.gameObject.SendMessage("onUpdateScrollbar");
		}));
	}
}
