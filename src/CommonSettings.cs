/*
 * Holds the two cube prefabs that ActivateMesh spawns. Awake stores this instance in the static
 * ObjectReferences.commonSettings and marks its object to survive scene loads, so later scenes can
 * still reach it.
 */
using UnityEngine;

public class CommonSettings : MonoBehaviour 
{
	/* ----------- PUBLIC FIELDS --------- */
	
	public GameObject cube;
	public GameObject weaponChoiseCube;
			
	/* ----------- UNITY CALLBACKS -------------- */
	
	void Awake()
	{
		DontDestroyOnLoad(this.transform.gameObject);
		ObjectReferences.commonSettings = this;
	}
	
	// Use this for initialization
	void Start() 
	{
	}
	
	/* ------------ HELPER METHODS ----------*/
	
	public GameObject GetCube()
	{
		return this.cube;
	}
	
	public GameObject GetWeaponChoiseCube()
	{
		return this.weaponChoiseCube;
	}
}
