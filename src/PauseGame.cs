/*
 * Pauses and resumes the game through Time.timeScale and a pause panel, and keeps the static
 * _paused flag that other scripts read. Escape pauses when the game is running and goes to scene 2
 * when it is paused, but only while the shop is closed.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
    public GameObject PanelPause;
    GameObject BtnPause;

    public static bool _paused = false;


    void Start()
    {
        BtnPause = GameObject.FindGameObjectWithTag("Pause");
        // Only the object tagged "Pause" resets the shared flag and turns its own collider back on
        // when a scene starts.
        if (gameObject.tag == "Pause")
        {
            _paused = false;
           
             collider.enabled = true;
             
          
        }
    }
	
	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Escape) && !ShopOpen._open && !_paused)
		{
            OnClick();
		}
        else if (Input.GetKeyDown(KeyCode.Escape) && !ShopOpen._open && _paused)
        {
                LoadScene.level = 2;
                Application.LoadLevel(0);
        }

        
	}

    void OnClick()
    {
        // A running clock means the game is not paused, whatever the flag says, so the flag is
        // brought back in line first.
        if (Time.timeScale == 1)
        { 
            _paused = false;
        }

        if (!_paused)
        {
            // The pause button's collider is off while paused, so only the panel takes clicks.
            BtnPause.collider.enabled = false;
            Time.timeScale = 0;
            NGUITools.SetActive(PanelPause, true);
            _paused = true;

        }
        else
        {
            Time.timeScale = 1;
            BtnPause.collider.enabled = true;
            NGUITools.SetActive(PanelPause, false);
            _paused = false;

        }
    }

}
