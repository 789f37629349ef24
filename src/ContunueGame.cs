/*
 * Resume button: it acts only while timeScale is 0. It then restores normal speed, clears
 * PauseGame._paused, hides PanelPause and PanelSet and re-enables the collider of the Pause-tagged
 * object found in Start.
 */
using UnityEngine;

public class ContunueGame : MonoBehaviour
{
		public GameObject PanelPause;
		public GameObject PanelSet;
		GameObject pause;

		void Start ()
	{
				pause = GameObject.FindGameObjectWithTag ("Pause");
		}

		void OnClick ()
	{
		if (Time.timeScale == 0)
				{
						Time.timeScale = 1;
						PauseGame._paused = false;
						NGUITools.SetActive (PanelPause, false);
						NGUITools.SetActive (PanelSet, false);
						pause.collider.enabled = true;
				}
		}
}
