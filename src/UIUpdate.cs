/*
 * Shows the ammo count as "bullet/bulletMax" every frame, for example "3/10".
 */
using UnityEngine;

public class UIUpdate : MonoBehaviour
{
	public UILabel bul;
	void Update () 
	{
		bul.text =	GameController.bullet.ToString() + "/" + GameController.bulletMax.ToString();
	}
}
