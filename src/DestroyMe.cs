/*
 * Sets the TweenPosition start point to the object's current local position, then destroys the
 * object one second later.
 */
using UnityEngine;
using System.Collections;

public class DestroyMe : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<TweenPosition>().from = transform.localPosition;
		StartCoroutine ("Delete");
		}
	
	IEnumerator Delete()
	{
		yield return new WaitForSeconds(1);		
		Destroy (gameObject);
		}
	}
