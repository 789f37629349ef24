/*
 * Reloads the save file every frame and shows the star total, so changes written by other scripts
 * appear on the next frame.
 */
using UnityEngine;

public class UpdateStars : MonoBehaviour 
{
    void Update()
    {
        gameObject.GetComponent<SaveGame>().Load();
        gameObject.GetComponent<UILabel>().text = StartGame.dataLevels.SumStars.ToString();
    }
}
