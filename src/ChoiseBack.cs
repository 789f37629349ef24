/*
 * Shows this object only when the current level is in the group chosen by ID: 1 for levels 1–9, 2
 * for levels 10–18, 3 for levels 19–27; otherwise it hides the object. For example, ID 2 with
 * IDLevel 12 is shown. Without a GameController-tagged object, or with an ID outside 1–3, nothing
 * changes.
 */
using UnityEngine;

public class ChoiseBack : MonoBehaviour {
	public int ID;
	void Start()
	{
		GameObject GC = GameObject.FindGameObjectWithTag("GameController");
		
		if (null == GC) {
			return;
		}
		
		GameController Loader = GC.GetComponent<GameController>();
		
		switch (ID)
		{
			case 1: if(Loader.IDLevel > 0 && Loader.IDLevel < 10) NGUITools.SetActive(gameObject,true); else NGUITools.SetActive(gameObject,false);break;
			case 2: if(Loader.IDLevel > 9 && Loader.IDLevel < 19) NGUITools.SetActive(gameObject,true); else NGUITools.SetActive(gameObject,false);break;
			case 3: if(Loader.IDLevel > 18 && Loader.IDLevel < 28) NGUITools.SetActive(gameObject,true); else NGUITools.SetActive(gameObject,false);break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
