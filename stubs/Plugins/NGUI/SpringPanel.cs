// Replacement of NGUI (the project's modified copy): SpringPanel, springs a scroll view's panel to a local position.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>();
		if (spring == null) spring = go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		Vector3 position = Vector3.Lerp(transform.localPosition, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		if ((position - target).sqrMagnitude < 0.01f)
		{
			position = target;
			enabled = false;
		}
		// NGUI also shifts the panel's clip offset.
		transform.localPosition = position;
	}
}
