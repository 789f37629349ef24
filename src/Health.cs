/*
 * Handles damage to an object: Damage subtracts from health, and at zero or below it spawns a
 * drop, shows a "+reward" label on the HUD, sends messages to the GameController object and
 * destroys itself. Start must run first, because it finds that object and the two cameras Damage
 * needs.
 */
using UnityEngine;

public class Health : MonoBehaviour 
{
    //Монетка, дроп с рикошетом
    public GameObject KillDuck;
    //Количество жизней
    public float health;
    //значение в награду за убийство
    public int reward;
    //префаб значения
    public GameObject Reward;
    private GameObject GC;
    private Info DuckInfo;

    public int ID;

    public Camera gameCamera;
    public Camera uiCamera;

    void Start()
    {
        GC = GameObject.FindGameObjectWithTag("GameController");

            if (gameCamera == null)
            {
                gameCamera = NGUITools.FindCameraForLayer(gameObject.layer);
            }

            if (uiCamera == null)
            {
                GameObject gocam = GameObject.FindGameObjectWithTag("Camera");
                uiCamera = gocam.GetComponent<Camera>();
            }
        
    }

	void Damage(float dmg)
	{
		health -= dmg;
        
		// Zero counts as dead, so a hit equal to the remaining health kills.
		if(health <= 0)
		{
			//Создние монетки в месте установки клопа
			Vector3 dropPosition = new Vector3(transform.position.x, transform.position.y, KillDuck.transform.position.z);
			// Keeps this object's x and y but the prefab's own z, and copies this object's scale
			// onto the drop.
			GameObject killed = Instantiate(KillDuck, dropPosition, Quaternion.identity) as GameObject;
			killed.transform.localScale = transform.localScale;

            if (reward != 0)
            {
                GameObject obj = NGUITools.AddChild(HUDRoot.go, Reward);
                // Maps the world position to viewport coordinates (0 to 1) through the game
                // camera, then back to world space through the UI camera, so the label appears
                // over the object.
                Vector3 screenPos = gameCamera.WorldToViewportPoint(transform.position);
                obj.transform.position = uiCamera.ViewportToWorldPoint(screenPos);
                obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -1);
                obj.transform.localScale = Reward.transform.localScale;
                obj.GetComponent<UILabel>().text = "+" + reward;
            }

			if(gameObject.tag == "Kill")
			{
				GC.SendMessage("GameOver", 1);
			}
			

			// Destroy takes effect after the current frame, so gameObject is still valid when it
			// is passed to AddScore.
			Destroy(gameObject);
            GC.SendMessage("AddScore", gameObject);
		}
	}
}
