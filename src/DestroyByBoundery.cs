/*
 * Destroys any object whose collider leaves this trigger.
 */
using UnityEngine;

public class DestroyByBoundery : MonoBehaviour {
		void OnTriggerExit (Collider col)
		{
				Destroy (col.gameObject);
		}
}
