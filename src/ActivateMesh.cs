/*
 * Creates a cube from the shared CommonSettings each time this object is enabled and destroys it
 * when the object is disabled. The object named "PanelWeaponChoise" gets the weapon-choice cube at
 * (-11, -11, -20); any other object gets the plain cube at (0, 0, -20).
 */
using UnityEngine;

public class ActivateMesh : MonoBehaviour
{
	/* ----------- CACHED COMPONENTS ------------ */
	
	private GameObject Cube;
	
	/* ----------- PRIVATE FIELDS --------- */
	
	private CommonSettings commonSettings;
	
	/* ----------- UNITY CALLBACKS -------------- */
	
	// Use this for initialization
	void Start()
	{
		if (this.gameObject.name == "PanelWeaponChoise")
		{
			return;
		}
				
		this.commonSettings = ObjectReferences.commonSettings;
	}
	
	private void OnEnable()
	{
		if (this.gameObject.name == "PanelWeaponChoise") {
			Cube = (GameObject)GameObject.Instantiate(
				this.GetCommonSettings().GetWeaponChoiseCube(),
				new Vector3 (-11, -11, -20),
				Quaternion.identity);
		}
		else{		
			Cube = (GameObject)GameObject.Instantiate(
				this.GetCommonSettings().GetCube(),
				new Vector3(0, 0, -20),
				Quaternion.identity);
		}
	}
	
	private void OnDisable()
	{
		if (null != Cube)
		{
			UnityEngine.Object.Destroy(Cube);
		}
	}
	
	/* ------------ HELPER METHODS ----------*/
	
	private CommonSettings GetCommonSettings()
	{
		// OnEnable can run before Start, so the field may still be null here; the null-coalescing
		// assignment then reads ObjectReferences.commonSettings and keeps it for later calls.
		return this.commonSettings = this.commonSettings ?? ObjectReferences.commonSettings;
	}
}
