// Stand-in for HUD Text's HUDRoot, not the package itself: it names the object that holds it.
using UnityEngine;

public class HUDRoot : MonoBehaviour
{
	public static GameObject go;

	void Awake()
	{
		go = gameObject;
	}
}
