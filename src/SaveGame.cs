/*
 * Holds the save data and reads and writes it as a whole LevelsData object, in binary form, to
 * levelInfo.dat in the persistent data path. StartGame.dataLevels is the shared in-memory copy.
 * Load replaces it with what is in the file. Save merges the GameController's results for the
 * current level, keeping the best values, and writes it back. The file must already exist, because
 * it is opened with FileMode.Open.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

[System.Serializable]
public class Level
{
    public int Number;
    public int Stars;
    public int doneQuest;
    public int doneScore;
    public float Score;
    public int isDone;
}

[System.Serializable]
public class LevelsData
{
    /// <summary>
    /// The 30 slots start as null until StartGame.Initialization fills them.
    /// </summary>
    public Level[] Levels = new Level[30];
    public int SumStars;

    public int CurrentWeapon;

    public int firstPlay;

    public int[] Weapon = new int[5];

    public int vibro = 1;

    public int sound = 1;

    public int music = 1;
}

public class SaveGame : MonoBehaviour
{

    void Start()
    {


    }

    public void Save()
    {
        GameController gc = gameObject.GetComponent<GameController>();

        FileStream fs;

        BinaryFormatter bs = new BinaryFormatter();      
        fs = File.Open(Application.persistentDataPath + "/levelInfo.dat", FileMode.Open);
        // IDLevel starts at 1 and the array starts at 0.
        int _level = gc.IDLevel - 1 ;
        // While this run's stars are below 3, quest and score flags from earlier runs count too.
        // If the quest was done before and the score goal is met now, or the other way round, the
        // level is worth 2 stars.
        if (gc.Stars != 3)
        {
            if (StartGame.dataLevels.Levels[_level].doneQuest < gc.doneQuest)
            {
                StartGame.dataLevels.Levels[_level].doneQuest = gc.doneQuest;
            }
            if (StartGame.dataLevels.Levels[_level].doneScore < gc.doneScore)
            {
                StartGame.dataLevels.Levels[_level].doneScore = gc.doneScore;
            }
            if (StartGame.dataLevels.Levels[_level].doneQuest == 1 && gc.doneScore == 1)
            {
                gc.Stars = 2;
                StartGame.dataLevels.Levels[_level].doneScore = gc.doneScore;
            }
            if (StartGame.dataLevels.Levels[_level].doneScore == 1 && gc.doneQuest == 1)
            {
                gc.Stars = 2;
                StartGame.dataLevels.Levels[_level].doneQuest = gc.doneQuest;

            }
            // SumStars grows by only the gain. For example, going from 1 stored star to 2 adds 1.
            if (StartGame.dataLevels.Levels[_level].Stars < gc.Stars)
            {
                StartGame.dataLevels.SumStars += gc.Stars - StartGame.dataLevels.Levels[_level].Stars;
                StartGame.dataLevels.Levels[_level].Stars = gc.Stars;

            }


        }
        // Same update again. If the first block already raised Stars, the difference here is 0 and
        // nothing is added.
        if (StartGame.dataLevels.Levels[_level].Stars <= gc.Stars)
        {
            StartGame.dataLevels.SumStars += gc.Stars - StartGame.dataLevels.Levels[_level].Stars;
            StartGame.dataLevels.Levels[_level].Stars = gc.Stars;

        }
        if (StartGame.dataLevels.Levels[_level].Score < gc.Score)
        {
            StartGame.dataLevels.Levels[_level].Score = gc.Score;
        }



        if (StartGame.dataLevels.Levels[_level].isDone < gc.isDone)
        {
            StartGame.dataLevels.Levels[_level].isDone = gc.isDone;
        }
        if (StartGame.dataLevels.firstPlay == 0)
        {
            StartGame.dataLevels.firstPlay = 1;
        }

        bs.Serialize(fs, StartGame.dataLevels);
        fs.Close();

    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/levelInfo.dat"))
        {
            BinaryFormatter bs = new BinaryFormatter();

            FileStream fs = File.Open(Application.persistentDataPath + "/levelInfo.dat", FileMode.Open);

            // Replaces the shared object instead of filling it in, so code that saved a reference
            // to the old object will not see the new data.
            StartGame.dataLevels = (LevelsData)bs.Deserialize(fs);

            fs.Close();

        }
    }

}
