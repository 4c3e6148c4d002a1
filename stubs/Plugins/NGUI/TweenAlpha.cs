// Replacement of NGUI (the project's modified copy): TweenAlpha, fades the object's widget.
using UnityEngine;

/// <summary>
/// Fades only the object's first UIWidget, unlike NGUI, whose TweenAlpha also fades a UIPanel,
/// sprite renderer or material.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) tween = go.AddComponent<TweenAlpha>();
		UIWidget widget = Widget(go);
		tween.from = widget != null ? widget.alpha : 1f;
		tween.to = alpha;
		tween.Restart(duration);
		return tween;
	}

	protected override void Sample(float factor)
	{
		UIWidget widget = Widget(gameObject);
		if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
	}
}
