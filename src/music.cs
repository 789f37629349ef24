/*
 * Background music player that stays alive across scene loads. Its volume follows the saved music
 * setting, and its public methods switch to the game, menu, game-over or win clip and restart
 * playback.
 */
using UnityEngine;

public class music : MonoBehaviour
{
    public AudioClip game;

    public AudioClip menu;

    public AudioClip gameOver;

    public AudioClip win;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Reads the save file so the first volume matches the stored setting.
        gameObject.GetComponent<SaveGame>().Load();

        if (StartGame.dataLevels.music == 1)
        {
            audio.volume = 1;
        }
        else
        {
            audio.volume = 0;
        }
        audio.clip = menu;
        audio.Play();
    }

    void FixedUpdate()
    {
        // Reapplies the volume every physics step, so a change to the music setting anywhere takes
        // effect without calling this script.
        if (StartGame.dataLevels.music == 1)
        {
            audio.volume = 1;
        }
        else
        {
            audio.volume = 0;
        }
    }

    public void InGameMusic()
    {
        audio.clip = game;
        audio.Play();
    }
    public void InMenuMusic()
    {
        audio.clip = menu;
        audio.Play();
    }
    public void GameOver()
    {
        audio.clip = gameOver;
        audio.Play();
    }

    public void Win()
    {
        audio.clip = win;
        audio.Play();
    }
}
