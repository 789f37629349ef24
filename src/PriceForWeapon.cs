/*
 * Data holder for a weapon entry: ID is read by WeaponAddGameController, and price is set in the
 * editor.
 */
using UnityEngine;

public class PriceForWeapon : MonoBehaviour 
{
    public int ID;

	public int price;
	
	void Start () 
	{
        
	}

    
}
