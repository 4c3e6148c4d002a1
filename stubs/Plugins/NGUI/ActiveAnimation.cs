// Replacement of NGUI (the project's modified copy): ActiveAnimation, shows an object, plays its clip and hides it after.
// The clips are art that is not here, so a clip is over at the next frame.
using AnimationOrTween;
using UnityEngine;

public class ActiveAnimation : MonoBehaviour
{
	DisableCondition disableCondition;

	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (anim == null) return null;
		ActiveAnimation active = Begin(anim.gameObject, enableBeforePlay, disableCondition);
		anim.Play(clipName);
		return active;
	}

	public static ActiveAnimation Play(Animator animator, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (animator == null) return null;
		ActiveAnimation active = Begin(animator.gameObject, enableBeforePlay, disableCondition);
		animator.Play(clipName);
		return active;
	}

	static ActiveAnimation Begin(GameObject go, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (enableBeforePlay == EnableCondition.EnableThenPlay) NGUITools.SetActive(go, true);
		ActiveAnimation active = go.GetComponent<ActiveAnimation>();
		if (active == null) active = go.AddComponent<ActiveAnimation>();
		active.disableCondition = disableCondition;
		active.enabled = true;
		return active;
	}

	void Update()
	{
		enabled = false;
		if (disableCondition == DisableCondition.DisableAfterForward) NGUITools.SetActive(gameObject, false);
	}
}
