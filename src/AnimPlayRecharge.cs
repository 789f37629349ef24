/*
 * Each time the object is enabled, its TweenScale is reset and played from the start.
 */
using UnityEngine;

public class AnimPlayRecharge : MonoBehaviour {
	void OnEnable()
	{
		gameObject.GetComponent<TweenScale>().Reset();
		gameObject.GetComponent<TweenScale>().PlayForward();
	}
}
