/*
 * In Awake, sets this label to the current level number. An object tagged "GameController" must
 * already exist at that point.
 */
using UnityEngine;

public class UpdateInfoLevel : MonoBehaviour
{
   void Awake()
    {
        GameObject gc = GameObject.FindGameObjectWithTag("GameController");
        int level = gc.GetComponent<GameController>().IDLevel;
        gameObject.GetComponent<UILabel>().text = level.ToString();
    }
}
