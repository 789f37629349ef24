/*
 * Closes the quest panel, shows the Pause object again and restores normal game speed.
 */
using UnityEngine;

public class ClosePanelQuest : MonoBehaviour {
	public GameObject panel;
	public GameObject Pause;
		
	void OnClick()
	{
		NGUITools.SetActive (Pause, true);
		NGUITools.SetActive (panel, false);
		Time.timeScale = 1f;
	}
}
