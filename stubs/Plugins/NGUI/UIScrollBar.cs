// Replacement of NGUI (the project's modified copy): UIScrollBar, a slider with a thumb.
// The scene's part: as the cards' prefabs do, a change tells the card's "ScrollValue" label (its onUpdateScrollbar).
public class UIScrollBar : UISlider
{
	void Awake()
	{
		onChange.Add(new EventDelegate(delegate
		{
			UnityEngine.Transform card = current.transform.parent;
			if (card != null) card.Find("ScrollValue").gameObject.SendMessage("onUpdateScrollbar");
		}));
	}
}
