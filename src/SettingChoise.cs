/*
 * Shows and toggles one setting: ID 1 is vibration, 2 is sound and 3 is music. Active is shown
 * when the setting is 0, which means off. Start and OnClick both reload the save file first so
 * they work on current data. OnClick flips the value, updates Active and writes the whole data set
 * back to the file, which must already exist.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public class SettingChoise : MonoBehaviour 
{

	public int ID;

    public GameObject Active;
	
	void Start () 
	{

        gameObject.GetComponent<SaveGame>().Load();
        // An ID outside 1 to 3 leaves Active unchanged.
        switch (ID)
        { 
            case 1:
                if (StartGame.dataLevels.vibro == 0)
                    {
                        NGUITools.SetActive(Active,  true);
                    }
                else
                    {
                        NGUITools.SetActive(Active,  false);
                    }
				break;
            case 2:
                if (StartGame.dataLevels.sound == 0)
                    {
						NGUITools.SetActive(Active,  true);
                       
                    }
                else
                    {
						NGUITools.SetActive(Active,  false);
                    }
				break;
            case 3:
                if (StartGame.dataLevels.music == 0)
                    {
                        NGUITools.SetActive(Active,true);
						
                    }
                else
                    {
						NGUITools.SetActive(Active, false);
                    }
				break;
        
        }
	}
	void OnClick()
	{
        gameObject.GetComponent<SaveGame>().Load();
         // Looks up the object tagged "Music", but only the music case uses it. That case sets its
         // volume at once, without waiting for the music script to reapply it.
         GameObject Musik = GameObject.FindGameObjectWithTag("Music");
        switch (ID)
        {
            case 1:
                    if (StartGame.dataLevels.vibro == 0)
                    {
                        StartGame.dataLevels.vibro = 1;
                        NGUITools.SetActive(Active, false);
                      

                    }
					else
                    {
                        StartGame.dataLevels.vibro = 0;
						NGUITools.SetActive(Active,  true);
                    }
                    break;
                case 2:
                    if (StartGame.dataLevels.sound == 0)
                    {
                        StartGame.dataLevels.sound = 1;
						NGUITools.SetActive(Active, false);
						
                    }
                    else
                    {
                        StartGame.dataLevels.sound = 0;
						NGUITools.SetActive(Active, true);
                    }
                    break;
                case 3:
                    if (StartGame.dataLevels.music == 0)
                    {
                        StartGame.dataLevels.music = 1;
						NGUITools.SetActive(Active, false);
                        Musik.audio.volume = 1;
						
                    }
                    else
                    {
                        StartGame.dataLevels.music = 0;
						NGUITools.SetActive(Active, true);
                        Musik.audio.volume = 0;
                    }
                    break;

        }

        // The file is written after the switch, so every click saves, including clicks whose ID
        // matched no case.
        FileStream fs;
        BinaryFormatter bs = new BinaryFormatter();    
        fs = File.Open(Application.persistentDataPath + "/levelInfo.dat", FileMode.Open);
    
          
        bs.Serialize(fs, StartGame.dataLevels);
        fs.Close();
	}
}
