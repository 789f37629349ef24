/*
 * Sets up a level-select entry: it reloads the save file, shows one star object per star earned on
 * this level, and locks the entry until the previous level is done.
 */
using UnityEngine;



public class LoadInfo : MonoBehaviour 
{
	public int level;
	public GameObject[] Stars;
	public GameObject LockSprite;
	
	void Start () 
	{
        // Starts from a hidden lock and no stars, then turns on only what the save data calls for.
        NGUITools.SetActive(LockSprite, false);
        collider.enabled = true;
        NGUITools.SetActive(Stars[0], false);
        NGUITools.SetActive(Stars[1], false);
        NGUITools.SetActive(Stars[2], false);
		gameObject.GetComponent<SaveGame>().Load();

        // The checks add up: a level with Stars = 2 turns on Stars[0] and Stars[1] and leaves
        // Stars[2] off.
        if (StartGame.dataLevels.Levels[level].Stars >= 1)
        {
            NGUITools.SetActive(Stars[0], true);
        }
        if (StartGame.dataLevels.Levels[level].Stars >= 2)
        {
            NGUITools.SetActive(Stars[1], true);
        }
        if (StartGame.dataLevels.Levels[level].Stars >= 3)
        {
            NGUITools.SetActive(Stars[2], true);
        }


        // Level 0 is never locked. For any other level the entry is locked while level-1 has
        // isDone == 0, and disabling the collider stops it from taking clicks.
        if (level != 0 && StartGame.dataLevels.Levels[level-1].isDone == 0)
        {
            NGUITools.SetActive(LockSprite, true);
            collider.enabled = false;
        }

		
	}
	

}
