// The tests' base: each test starts the game as the host does, with its own save folder and Random.seed,
// and plays it through the host's commands.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets up each test as a fresh game start: a new temporary save folder through
/// PERSISTENT_DATA_PATH, a fixed Random seed, reset statics and captured console output, followed
/// by Program.Start. Dispose resets the Player and deletes that folder. The helpers drive the game
/// only through Program.Run commands and read it back through object names, labels and the binary
/// save.
/// </summary>
public abstract class Game : IDisposable
{
	readonly StringWriter log = new StringWriter();

	protected Game(int seed = 1)
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		UnityEngine.Random.seed = seed;
		StartGame.dataLevels = new LevelsData();
		LoadScene.level = 1;
		// Player.Reset does not touch these statics, so they are set back by hand before each
		// start.
		PauseGame._paused = ShopOpen._open = OpenSettings._open = ChoiseWeapon.isActive = false;
		typeof(AdMobPlugin).GetField("InterstitialsSessionShownCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		typeof(org.disponet.admobLibrary.AdMobPlugin).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// Set before Program.Start, so start-up output such as the first ads lands in Log.
		Console.SetOut(log);
		Program.Start();
	}

	public void Dispose()
	{
		Player.Reset();
		Directory.Delete(Application.persistentDataPath, true);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }
	protected string Log { get { return log.ToString(); } }
	protected static string SavePath { get { return Path.Combine(Application.persistentDataPath, "levelInfo.dat"); } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	protected void ClearLog()
	{
		log.GetStringBuilder().Clear();
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static LevelsData Saved()
	{
		using (FileStream file = File.OpenRead(SavePath)) return (LevelsData)new BinaryFormatter().Deserialize(file);
	}

	/// <summary>Changes the save as earlier plays would have left it.</summary>
	protected static void Write(Action<LevelsData> change)
	{
		LevelsData data = Saved();
		change(data);
		using (FileStream file = File.Create(SavePath)) new BinaryFormatter().Serialize(file, data);
		// Also replaces the in-memory data, so the running game sees the change and not only the
		// file.
		StartGame.dataLevels = data;
	}

	/// <summary>From Main to the level, past the tutorial.</summary>
	protected static void Enter(int level)
	{
		if (Scene == "Main") Run("tap Play");
		Run("tap Level" + level);
		if (Shown("CloseTutorial")) Run("tap CloseTutorial");
	}

	protected static void Shoot(Vector3 world)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(world);
		// Converts viewport to pixels: a point at the camera's centre is viewport (0.5, 0.5),
		// which becomes "shoot 640 360" on the 1280x720 screen.
		Run("shoot " + (int)Math.Round(v.x * Screen.width) + " " + (int)Math.Round(v.y * Screen.height));
	}

	/// <summary>Shoots the first bird of that name on screen and away from the bird not to shoot, recharging when empty.</summary>
	protected static GameObject ShootBird(string name = "Duck")
	{
		if (GameController.bullet == 0) Run("tap Recharge");
		foreach (GameObject go in Player.Objects())
		{
			Vector3 v = Camera.main.WorldToViewportPoint(go.transform.position);
			// A candidate within 5 units of a Kill-tagged object other than itself is skipped,
			// which keeps shots clear of the bird not to shoot.
			bool near = Array.Exists(GameObject.FindGameObjectsWithTag("Kill"), k => k != go && Vector3.Distance(k.transform.position, go.transform.position) < 5);
			if (go.name.StartsWith(name) && go.tag != "Untagged" && !near && v.x > 0.05f && v.x < 0.95f && v.y > 0.1f && v.y < 0.9f)
			{
				Shoot(go.transform.position);
				return go;
			}
		}
		// With no target, lets 0.2 seconds of game time pass so new birds can fly in.
		Run("wait 0.2");
		return null;
	}

	protected static void ShootUntil(Func<bool> done, string name = "Duck")
	{
		// Makes at most 500 tries, each a shot or a 0.2-second wait, before the assertion fails.
		for (int i = 0; i < 500 && !done(); i++) ShootBird(name);
		Assert.True(done());
	}
}
