// The host: it plays the part of Unity's player for the game's scripts. It loads scene 0 as a built
// game does, steps frames of 1/30 s and turns a player's typed commands into taps, touches and keys.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Help = "commands: tap NAME, shoot X Y, back, wait SECONDS, look";

	public static void Main()
	{
		Start();
		Console.WriteLine(Help);
		while (!Player.quit)
		{
			Console.Write("> ");
			string line = Console.ReadLine();
			if (line == null) break;
			Run(line);
		}
	}

	/// <summary>Loads the first scene of the build and runs until the game has started.</summary>
	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Wait(0.1f);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0] + words.Length)
			{
				case "tap2": Tap(words[1]); break;
				case "shoot3": Player.Click(Number(words[1]), Number(words[2])); Wait(0.1f); break;
				case "back1": Player.Press(KeyCode.Escape); Wait(0.1f); break;
				case "wait2": Wait(Number(words[1])); break;
				case "look1": Look(); break;
				default: Console.WriteLine(Help); break;
			}
		}
		catch (FormatException)
		{
			Console.WriteLine(Help);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Player.FrameLength) && !Player.quit; i++) Player.Step();
	}

	/// <summary>OnClick to the active object of that name when its collider is enabled, as NGUI's UICamera sends it.</summary>
	static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null || go.collider == null || !go.collider.enabled)
			Console.WriteLine("Nothing to tap: " + name);
		else
			go.SendMessage("OnClick");
		Wait(0.1f);
	}

	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Player.Objects())
		{
			if (go.collider != null && go.collider.enabled && go.GetComponent<MonoBehaviour>() != null && !go.Tagged("Duck", "Kill", "boundery"))
				Console.WriteLine("button " + go.name);
			if (go.GetComponent<UILabel>() != null) Console.WriteLine("label " + go.name + ": " + go.GetComponent<UILabel>().text);
			if (go.GetComponent<UISlider>() != null) Console.WriteLine("slider " + go.name + ": " + go.GetComponent<UISlider>().value.ToString("0.00", CultureInfo.InvariantCulture));
			if (go.GetComponent<UISprite>() != null) Console.WriteLine("sprite " + go.name + ": " + go.GetComponent<UISprite>().spriteName);
			if (go.Tagged("Duck", "Kill"))
			{
				Vector3 v = Camera.main.WorldToViewportPoint(go.transform.position);
				Console.WriteLine("bird " + go.name + " at " + Math.Round(v.x * Screen.width) + " " + Math.Round(v.y * Screen.height) + (go.collider.enabled ? "" : " (stopped)"));
			}
		}
	}

	static bool Tagged(this GameObject go, params string[] tags)
	{
		return Array.IndexOf(tags, go.tag) >= 0;
	}
}
