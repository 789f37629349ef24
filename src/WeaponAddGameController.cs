/*
 * Weapon picker entry. Start shows its marker if this is the saved weapon. OnClick saves this
 * weapon's ID as current, tells the GameController object, closes the weapon panel and moves the
 * marker to this entry.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public class WeaponAddGameController : MonoBehaviour 
{
    public GameObject Weapon;

    public GameObject PanelWeapon;
    private GameObject GC;
    public GameObject ImageWeaponPanel;

    public GameObject ImageWeapon;


	void Start () 
	{
        GC = GameObject.FindGameObjectWithTag("GameController");
        if (StartGame.dataLevels.CurrentWeapon == Weapon.GetComponent<PriceForWeapon>().ID)
        {
            NGUITools.SetActive(ImageWeapon, true);
        }
	}

    void OnClick()
    {
        FileStream fs;
        BinaryFormatter bs = new BinaryFormatter();
        fs = File.Open(Application.persistentDataPath + "/levelInfo.dat", FileMode.Open);
        // The ID is read from the PriceForWeapon component on the Weapon object.
        StartGame.dataLevels.CurrentWeapon = Weapon.GetComponent<PriceForWeapon>().ID; 
        bs.Serialize(fs, StartGame.dataLevels);
        fs.Close();

       
       
        GC.SendMessage("ChoiseWeapon", Weapon.gameObject) ;
        NGUITools.SetActive(PanelWeapon, false);
     
		ChoiseWeapon.isActive = false;
		// All markers are hidden before this one is shown, so only one stays visible.
		foreach(Transform child in ImageWeaponPanel.transform)
		{
			NGUITools.SetActive(child.gameObject ,false);
		}
        NGUITools.SetActive(ImageWeapon, true) ;
    }
	
}
