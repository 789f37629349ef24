/*
 * Creates the music prefab only when no object tagged "Music" exists, so the object kept across
 * scenes is not duplicated.
 */
using UnityEngine;

public class musicdelete : MonoBehaviour 
{

    public GameObject Musika;


		void Awake()
		{
		if(null == GameObject.FindGameObjectWithTag("Music"))
		{
        Instantiate(Musika);
		}
		}
	
}
