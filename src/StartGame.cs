/*
 * Creates the save file on first launch, filled with default data. When the file already exists it
 * does nothing, and other scripts read the file through SaveGame.Load.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class StartGame : MonoBehaviour
{
    /// <summary>
    /// The shared copy of the save data that every other script reads and changes.
    /// </summary>
    public static LevelsData dataLevels = new LevelsData();

    FileStream file;

    public LevelsData temp = new LevelsData();

	void Start ()
    {

        
        BinaryFormatter bs = new BinaryFormatter();
        if (!File.Exists(Application.persistentDataPath + "/levelInfo.dat"))
        {
            file = File.Create(Application.persistentDataPath + "/levelInfo.dat");



            Initialization();
            dataLevels = temp;
            
            bs.Serialize(file, dataLevels);
            file.Close();

        }
      

    }

    void Initialization()
    {
        temp.SumStars = 0;
        temp.vibro = 1;
        temp.sound = 1;
        temp.music = 1;

        temp.CurrentWeapon = 0;

        temp.firstPlay = 0;

        // Both objects are new LevelsData instances, so the loop runs over all 30 slots of temp.
        // Any slot that is still null gets a new Level.
        for (int i = 0; i < dataLevels.Levels.Length; i++ )
        {
            if (temp.Levels[i] == null)
            {
                temp.Levels[i] = new Level();
            }
            temp.Levels[i].Number = i;
            temp.Levels[i].Stars = 0;
            temp.Levels[i].doneQuest = 0;
            temp.Levels[i].doneScore = 0;
            temp.Levels[i].Score = 0;
            temp.Levels[i].isDone = 0;

       
        }

       
        
        temp.Weapon = new int[5];

        for (int i = 0; i < temp.Weapon.Length; i++)
        {
            // The first weapon gets the flag 2 and the others get 0. LoadWeaponInfo treats 0 as
            // locked, so only the first weapon is open at the start.
            if (i == 0)
            {
                temp.Weapon[i] = 2;
            }
            else
            {
                temp.Weapon[i] =  0;
            }
               
        }

    }
    
}
