/*
 * On click, shows the settings panel. It never hides it.
 */
using UnityEngine;

public class OpenSetPanel : MonoBehaviour 
{
    public GameObject PanelSet;

	void OnClick()
    {
			NGUITools.SetActive(PanelSet, true);
		
    }
}
