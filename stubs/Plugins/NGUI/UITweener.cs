// Replacement of NGUI (the project's modified copy): UITweener, the base of the tweens: goes from its start to its end
// value in `duration` seconds of frames, then stays at the end and stops.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float factor;

	protected void Restart(float duration)
	{
		this.duration = duration;
		factor = 0f;
		enabled = true;
		if (duration <= 0f) Finish();
		else Sample(0f);
	}

	void Update()
	{
		factor += Time.deltaTime / duration;
		if (factor >= 1f) Finish();
		else Sample(factor);
	}

	void Finish()
	{
		factor = 1f;
		Sample(1f);
		enabled = false;
	}

	protected abstract void Sample(float factor);

	// The object's widget, if it has one.
	protected static UIWidget Widget(GameObject go)
	{
		UIWidget[] widgets = go.GetComponents<UIWidget>();
		return widgets.Length > 0 ? widgets[0] : null;
	}
}
