/*
 * Resets time to normal speed and starts an asynchronous load of the scene whose index is in the
 * static level field, which callers set before they load this scene.
 */
using UnityEngine;
using System.Collections;


public class LoadScene : MonoBehaviour
{
    public static int level = 1;

	void Start () 
	{
        // A pause sets timeScale to 0, so it is set back to 1 here before the next scene starts.
        Time.timeScale = 1 ;
        StartCoroutine("launchLevel");

	}

    IEnumerator launchLevel()
    {
        Application.LoadLevelAsync(level);
	
        yield return new WaitForSeconds(0.1f);
    
    } 
}
