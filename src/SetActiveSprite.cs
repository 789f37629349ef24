/*
 * On start, shows the object for the saved CurrentWeapon, where 0 to 4 pick one of five. Other
 * objects are left as they are, and any other value shows nothing.
 */
using UnityEngine;

public class SetActiveSprite : MonoBehaviour 
{
    public GameObject Weapon1;
    public GameObject Weapon2;
    public GameObject Weapon3;
    public GameObject Weapon4;
    public GameObject Weapon5;
	
	void Start () 
	{
        switch (StartGame.dataLevels.CurrentWeapon)
        {
            case 0:
                NGUITools.SetActive(Weapon1, true);
                break;
            case 1:
                NGUITools.SetActive(Weapon2, true);
                break;
            case 2:
                NGUITools.SetActive(Weapon3, true);
                break;
            case 3:
                NGUITools.SetActive(Weapon4, true);
                break;
            case 4:
                NGUITools.SetActive(Weapon5, true);
                break;

        }
		
	}

    void Update()
    {
        
    }
	

}
