/*
 * Shows a weapon entry as locked or unlocked, using the save file's Weapon flag for this ID.
 */
using UnityEngine;

public class LoadWeaponInfo : MonoBehaviour 
{
	public GameObject Lock;

	public int ID;

	void Awake () 
	{
        UpdateInfo();
	
	}
	

    public void UpdateInfo()
    {
        gameObject.GetComponent<SaveGame>().Load();

        // A flag of 0 means locked and any other value means unlocked. UpdateInfo is public so
        // other code can refresh the entry after the flag changes.
        if (StartGame.dataLevels.Weapon[ID] == 0)
        {
            NGUITools.SetActive(Lock, true);
            collider.enabled = false;
        }
        else
        {
            NGUITools.SetActive(Lock, false);
            collider.enabled = true;
        }
    }
}
