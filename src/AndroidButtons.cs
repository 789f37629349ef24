/*
 * While OpenSettings._open is false, Escape (the Android back button) quits from the "Main" scene
 * and loads "Main" from the "Levels" scene.
 */
using UnityEngine;

public class AndroidButtons : MonoBehaviour {
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !OpenSettings._open)
		{
			if (Application.loadedLevelName == "Main") {
				Application.Quit();
			}

			if (Application.loadedLevelName == "Levels") {
				Application.LoadLevel("Main");
			}
		}
	}
}
