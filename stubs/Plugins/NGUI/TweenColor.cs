// Replacement of NGUI (the project's modified copy): TweenColor, changes the colour of the object's widget.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(float factor)
	{
		UIWidget widget = Widget(gameObject);
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}
