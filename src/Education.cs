/*
 * Shows the tutorial panel on the first play only. When the loaded firstPlay is 0, Start sets it
 * to 1, writes dataLevels into levelInfo.dat, freezes the game with timeScale 0 and shows
 * PanelEdu. Otherwise it only closes the file again.
 */
using UnityEngine;

public class Education : MonoBehaviour {
	public GameObject PanelEdu;
	// Use this for initialization
	void Start () {
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter (); 

		gameObject.GetComponent<SaveGame> ().Load ();
		
		System.IO.FileStream file = System.IO.File.Open (Application.persistentDataPath + "/levelInfo.dat", System.IO.FileMode.Open); 
				
		if (StartGame.dataLevels.firstPlay == 0) {
			Time.timeScale = 0;
			StartGame.dataLevels.firstPlay = 1;
			bf.Serialize (file, StartGame.dataLevels);
			file.Close ();
			Debug.Log (StartGame.dataLevels.firstPlay.ToString ());
		
			NGUITools.SetActive(PanelEdu,true);
				}
		else {
			file.Close ();
		}
	
		}
}
