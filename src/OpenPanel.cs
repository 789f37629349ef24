/*
 * On click, shows one panel and hides another.
 */
using UnityEngine;

public class OpenPanel : MonoBehaviour {

    public GameObject PanelOpen;
    public GameObject PanelClose;

	
	void OnClick()
    {  
        NGUITools.SetActive(PanelOpen, true);
        NGUITools.SetActive(PanelClose, false);
    }
}
