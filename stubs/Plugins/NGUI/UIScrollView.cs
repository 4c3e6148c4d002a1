// Replacement of NGUI (the project's modified copy): UIScrollView, moves its panel's content; nothing is drawn here, so the content's bounds are not known.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;

	Vector3 startPosition;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	// Back to the start of the content.
	public void ResetPosition()
	{
		foreach (SpringPanel spring in GetComponents<SpringPanel>()) spring.enabled = false;
		transform.localPosition = startPosition;
	}

	// Without the content's bounds the view stays where it is.
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
	}
}
