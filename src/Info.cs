using UnityEngine;

/// <summary>
/// Per-weapon settings. The current ammo starts full.
/// </summary>
public class Info : MonoBehaviour
{
	//Максмальное количество патронов
	public int bulletMax;
	//Урон от пули
	public float damage;
    //Радиус взрыва
	public float radius;
	//След от пули
	public GameObject trail;
	//Текущее количество патронов
	public int bullet;
    public AudioClip shotAudio;
	
	void Start()
    {
        // Each time this component starts, the magazine is refilled to its maximum.
        bullet = bulletMax;
		
	}
}
