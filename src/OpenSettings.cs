/*
 * Toggles the settings panel on click or Escape. The static _open follows whether this component
 * is enabled: OnEnable sets it and OnDisable clears it.
 */
using UnityEngine;

public class OpenSettings : MonoBehaviour 
{
    public GameObject PanelSet;

    public static bool _open = false;
    public GameObject Pause;
	void OnClick()
    {
		if(!_open)
        {   
			NGUITools.SetActive(PanelSet, true);

           
        }
        else
        {
            NGUITools.SetActive(PanelSet, false);
            // When the panel closes, the pause object's collider is turned back on so it can take
            // clicks again.
            if (Pause != null)
            {
                Pause.GetComponent<BoxCollider>().enabled = true;
            }
            
        }
    }

    void OnEnable()
    {
        _open = true;
    }

    void OnDisable()
    { 
        _open = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
		{
            OnClick();
		}
    }
}
