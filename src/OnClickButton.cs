/*
 * Button that loads a chosen scene by way of scene 0, which is the loader scene that reads
 * LoadScene.level. Escape after a game over sends the player to scene 2.
 */
using UnityEngine;

public class OnClickButton : MonoBehaviour 
{
	public int levelLoad;
	public bool restart = false, next = false;//перезагрузка уровня и начало главного окна 
	private GameController gc;
	
	void Start () 
	{
		
		GameObject go = GameObject.FindGameObjectWithTag("GameController");
        // gc stays null when no object has the tag. Update checks for that before using it.
        if (go != null)
		{
			gc = go.GetComponent<GameController>();
		}
        if (restart)
        {
            // Scene indices run two above IDLevel. For example, IDLevel 5 restarts scene 7, and
            // next goes to scene 8.
            levelLoad = gc.IDLevel + 2;
        }
        if (next)
        { 
            levelLoad = gc.IDLevel + 3;
            // After IDLevel 27, next goes to scene 1 instead.
            if (gc.IDLevel == 27)
            {
                levelLoad = 1;
            }
        }
		
	}
	

     
	
	void OnClick()
	{
        LoadScene.level = levelLoad;
		Application.LoadLevel(0);
        
	}

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && gc != null && gc.GetGameOver())
		{
            gc.SetGameOver(false);
            LoadScene.level = 2;
            Application.LoadLevel(0);
		}
    }
}
