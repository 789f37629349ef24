/*
 * On click, when the save file exists, marks every level done, adds 100 to the star total and
 * writes the in-memory data back over the file. Levels are unlocked by the previous level's
 * isDone, so all of them open.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


public class MegaChit : MonoBehaviour 
{
	void OnClick()
	{
		BinaryFormatter bs = new BinaryFormatter();

		if(File.Exists(Application.persistentDataPath + "/levelInfo.dat"))
		{
			FileStream fs = File.Open(Application.persistentDataPath + "/levelInfo.dat", FileMode.Open);
            // Changes the data already in memory without reloading the file first.
            for (int i = 0; i < StartGame.dataLevels.Levels.Length; i++ )
            {
                StartGame.dataLevels.Levels[i].isDone = 1;
            }
             StartGame.dataLevels.SumStars += 100;
			bs.Serialize(fs, StartGame.dataLevels); 
			fs.Close();

		}
	}
}
