// Replacement of NGUI (the project's modified copy): UIDragScrollView, lets a drag on an object move its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
