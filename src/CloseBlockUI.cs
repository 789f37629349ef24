using UnityEngine;

public class CloseBlockUI : MonoBehaviour {
	public GameObject Panel;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick(){
		Panel.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
