using UnityEngine;
using System.Collections;

/// <summary>
/// isActive is static, so every instance shares one open or closed flag.
/// </summary>
public class ChoiseWeapon : MonoBehaviour {

	public GameObject PanelWeapon;
	public static bool isActive = false;
	public GameObject[] weapons;

	void Start () {

		StartCoroutine ("CloseStart");
	
		}

	IEnumerator CloseStart()
	{
		// Waiting zero seconds delays the close by one frame, so other Start methods can run while
		// the panel is still active.
		yield return new WaitForSeconds (0);
		NGUITools.SetActive (PanelWeapon, false);
		isActive = false;
	}

	void OnClick () {
 
		if(!isActive)
		{
			foreach (GameObject element in weapons)
			{
				// Info is refreshed before the panel is shown, so it reflects unlocks made since
				// the last opening.
				element.GetComponent<LoadWeaponInfo>().UpdateInfo();
			}
			NGUITools.SetActive(PanelWeapon, true);
			isActive = true;
			// The panel closes itself two seconds after opening. Reopening stops the coroutine of an
			// earlier opening first, so a close by hand does not cut the new opening short.
			StopCoroutine("Close");
			StartCoroutine("Close");
									}
		else
		{
			NGUITools.SetActive(PanelWeapon, false);
			isActive = false;
		}
	}

	IEnumerator Close()
	{
		yield return new WaitForSeconds(2);
		NGUITools.SetActive(PanelWeapon, false);
		isActive = false;
		
	}
	}
