/*
 * Sets this object's UILabel to the area name for the current GameController level: forest for
 * 1–9, swamp for 10–18, field for 19–27. Level numbers outside 1–27 leave the text as it is.
 */
using UnityEngine;

public class ChoiseLabel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GameObject GC = GameObject.FindGameObjectWithTag("GameController");
		
		GameController Loader = GC.GetComponent<GameController>();
		
		if(Loader.IDLevel > 0 && Loader.IDLevel < 10) this.gameObject.GetComponent<UILabel>().text = "F O R E S T";
		if(Loader.IDLevel > 9 && Loader.IDLevel < 19) this.gameObject.GetComponent<UILabel>().text = "S W A M P";
		if(Loader.IDLevel > 18 && Loader.IDLevel < 28) this.gameObject.GetComponent<UILabel>().text = "F I E L D";
	}
}
