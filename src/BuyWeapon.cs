/*
 * Drives one shop button from the weapon state StartGame.dataLevels.Weapon[ID]. State 0 shows the
 * lock and disables the collider, 1 or more unlocks the button, and 2 or more also shows the tick.
 * Clicking sets the state to 2, shows an interstitial ad and writes the whole dataLevels object
 * with BinaryFormatter, but only when levelInfo.dat already exists.
 */
using UnityEngine;

public class BuyWeapon : MonoBehaviour {
	public int ID;
	public GameObject Lock;
	public GameObject tick;
	public int price;
	public UILabel label;
	public PriceForWeapon Weapon;
	public AdMobPlugin plugin;
	void Start()
	{
		gameObject.GetComponent<SaveGame> ().Load ();

		price = Weapon.price; 
		label.text = price.ToString();
		gameObject.GetComponent<SaveGame> ().Load ();

		// The three checks run in order and do not exclude each other; for example, state 2 passes
		// the second and third, so the button unlocks and the tick shows.
		if (StartGame.dataLevels.Weapon [ID] == 0) {
			gameObject.collider.enabled = false;
			NGUITools.SetActive (Lock, true);
		}

		if (StartGame.dataLevels.Weapon [ID] >= 1) {
			NGUITools.SetActive (Lock, false);
			gameObject.collider.enabled = true;
				}
		if (StartGame.dataLevels.Weapon [ID] >= 2) {
			NGUITools.SetActive(tick, true);	
						}

		gameObject.GetComponent<SaveGame>().Load();

		// Having enough stars unlocks a locked weapon in memory only. Start does not write it to the
		// save file.
		if (StartGame.dataLevels.SumStars >= price && StartGame.dataLevels.Weapon[ID] == 0)
		{
			StartGame.dataLevels.Weapon[ID] = 1;
			NGUITools.SetActive(Lock, false);
			gameObject.collider.enabled = true;
		}

			}

	void OnClick()
	{
			// If levelInfo.dat does not exist, the bought state is kept in memory only.
			StartGame.dataLevels.Weapon [ID] = 2;
			NGUITools.SetActive (tick, true);
			plugin.DisplayInterstitial();
			if (System.IO.File.Exists (Application.persistentDataPath + "/levelInfo.dat")) {
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter (); 
			System.IO.FileStream file = System.IO.File.Open (Application.persistentDataPath + "/levelInfo.dat", System.IO.FileMode.Open); 
			bf.Serialize (file, StartGame.dataLevels); file.Close ();
			}
			}
	}
