/*
 * Quits the application when this object is clicked.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	void OnClick () {
		Application.Quit ();
	}
}
