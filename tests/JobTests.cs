// One short test a job of DESIGN.md, played through the host's scenes and commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Game
{
	[Fact]
	public void FirstStartMakesTheSave()
	{
		// Nothing has been tapped yet, so Program.Start in the constructor alone must have written
		// the save.
		LevelsData data = Saved();
		Assert.Equal(30, data.Levels.Length);
		Assert.All(data.Levels, level => Assert.Equal(0, level.Stars + level.isDone));
		Assert.Equal(new[] { 2, 0, 0, 0, 0 }, data.Weapon);
		Assert.Equal(0, data.CurrentWeapon);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { data.vibro, data.sound, data.music });
	}

	[Fact]
	public void NavigationFollowsButtonsAndBack()
	{
		Assert.Equal("Main", Scene);
		Run("tap Play");
		Assert.Equal("Levels", Scene);
		Run("back");
		Assert.Equal("Main", Scene);
		Run("tap Play", "tap Back");
		Assert.Equal("Main", Scene);
		Enter(1);
		// Once the time runs out, Restart is tapped on the game-over panel and reloads Level1.
		Run("wait 66", "tap Restart");
		Assert.Equal("Level1", Scene);
		Run("wait 66", "back");
		Assert.Equal("Levels", Scene);
		// Back from Levels returns to Main, and back again from Main sets the quit flag.
		Run("back", "back");
		Assert.True(Player.quit);
		// Player.Reset runs only in Dispose, so the flag is cleared here to show that Exit sets it
		// by itself.
		Player.quit = false;
		Run("tap Exit");
		Assert.True(Player.quit);
	}

	[Fact]
	public void NextAfterTheLastLevelGoesToMain()
	{
		// MegaChit opens every level, so level 27 can be entered directly.
		Run("tap Play", "tap MegaChit", "tap Back");
		Enter(27);
		ShootUntil(() => Shown("StarQuest"));
		Run("wait 70", "tap Next");
		Assert.Equal("Main", Scene);
	}

	[Fact]
	public void LevelSelectShowsStarsLocksAndTotal()
	{
		// Levels 2 and 3 have stars but are not done, so the checks show that a lock follows the
		// previous level's isDone, not its stars.
		Write(data => { data.Levels[0].Stars = 3; data.Levels[0].isDone = 1; data.Levels[1].Stars = 2; data.Levels[2].Stars = 1; data.SumStars = 6; });
		Run("tap Play");
		Assert.True(Shown("Level1Star3") && Shown("Level2Star2") && !Shown("Level2Star3") && !Shown("Level2Lock"));
		Assert.True(Shown("Level3Lock") && Shown("Level3Star1") && !Shown("Level3Star2"));
		Run("tap Level3");
		Assert.Equal("Levels", Scene);
		// TotalStars shows the saved SumStars of 6, here equal to 3 + 2 + 1.
		Assert.Equal("6", Text("TotalStars"));
	}

	[Fact]
	public void BirdsComeInWavesFlyFasterAndLeaveTheField()
	{
		Enter(1);
		GameObject cloud = GameObject.Find("Cloud1");
		Vector3 start = cloud.transform.position;
		// After 1.1 seconds the first bird, under either tag, must be 25 to 30 units to one side.
		Run("wait 1.1");
		GameObject first = GameObject.FindGameObjectWithTag("Duck") ?? GameObject.FindGameObjectWithTag("Kill");
		Assert.InRange(Math.Abs(first.transform.position.x), 25, 30);
		Run("wait 5.3");
		// Takes a snapshot of every active mover's speed; one second later each one still active
		// must be exactly 0.5 faster.
		GameObject[] wave = Array.FindAll(Player.Objects().ToArray(), go => go.GetComponent<Mover>() != null);
		float[] speeds = Array.ConvertAll(wave, go => go.GetComponent<Mover>().speed);
		Run("wait 1");
		Assert.Contains(wave, go => go.activeInHierarchy);
		for (int i = 0; i < wave.Length; i++)
			if (wave[i].activeInHierarchy) Assert.Equal(speeds[i] + 0.5f, wave[i].GetComponent<Mover>().speed);
		Assert.NotEqual(start, cloud.transform.position);
		Vector3 last = first.transform.position;
		// Steps at most 1200 frames, which is 40 seconds at 1/30 s each, until the first bird is
		// gone. Its last position must lie beyond x 38 or y 20.
		for (int i = 0; i < 1200 && Player.Objects().Contains(first); i++) { last = first.transform.position; Player.Step(); }
		Assert.DoesNotContain(first, Player.Objects());
		Assert.True(Math.Abs(last.x) > 38 || Math.Abs(last.y) > 20);
	}

	[Fact]
	public void AShotKillsABirdAndScores()
	{
		Enter(1);
		GameObject duck = null;
		while (duck == null)
		{
			// Stretching each Duck to a y scale of 2 before every try shows that the kill effect
			// copies the shot bird's scale while the KillDuck prefab keeps 1.
			foreach (GameObject bird in GameObject.FindGameObjectsWithTag("Duck")) bird.transform.localScale = new Vector3(bird.transform.localScale.x, 2, 1);
			duck = ShootBird();
		}
		// One shot from the six-round magazine leaves 5/6, and the quest counts one bird of four.
		Assert.Equal("5/6", Text("Ammo"));
		Assert.Contains("Vibrate", Log);
		Assert.DoesNotContain(duck, Player.Objects());
		Assert.Equal(2, GameObject.Find("KilledDuck(Clone)").transform.localScale.y);
		Assert.Equal(1, duck.GetComponent<Health>().KillDuck.transform.localScale.y);
		Assert.Equal("+" + duck.GetComponent<Health>().reward, Text("Reward(Clone)"));
		Assert.True(Get<UISlider>("ScoreSlider").value > 0);
		Assert.Equal("1/4", Text("QuestAll"));
	}

	[Fact]
	public void TimeRunningOutWithNoStarIsTheTimeGameOver()
	{
		Enter(1);
		Run("wait 66");
		// With no star earned, the time-out shows the time variant of game over and no stats.
		Assert.True(Shown("PanelGameOver") && Shown("GameOverTime") && !Shown("GameOverDuck") && !Shown("PanelStats"));
		Assert.Equal("G a m e O v e r!", Text("Result"));
	}

	[Fact]
	public void QuestAndScoreDoneEndTheLevelAtOnceWithThreeStars()
	{
		Enter(1);
		// The score star ends the level before the clock runs out, and 6 seconds later the stats
		// show all three stars.
		ShootUntil(() => Shown("StarScore"));
		Run("wait 6");
		Assert.True(Shown("StatsStar1") && Shown("StatsStar2") && Shown("StatsStar3") && Shown("StarTime"));
		Assert.Equal("W i n!", Text("Result"));
		Assert.True(Get<UISlider>("StatsTime").value > 0);
		Assert.Equal(3, Saved().Levels[0].Stars);
	}

	[Fact]
	public void ShootingTheBirdNotToShootIsTheDuckGameOver()
	{
		Enter(1);
		// Shoots only objects named Bird until the result panel appears.
		ShootUntil(() => Shown("Result"), "Bird");
		Run("wait 4.1");
		Assert.True(Shown("GameOverDuck") && !Shown("GameOverTime"));
		Assert.All(GameObject.FindGameObjectsWithTag("Duck"), duck => Assert.False(duck.GetComponent<Mover>().enabled));
	}

	[Fact]
	public void AWinIsSavedAndOpensTheNextLevel()
	{
		Enter(1);
		ShootUntil(() => Shown("StarQuest"));
		// Only the quest star is earned, so the clock runs out and the save records one star, the
		// level done and SumStars 1.
		Run("wait 66");
		Assert.True(Shown("StatsStar1") && !Shown("StatsStar2") && !Shown("NextLock"));
		Assert.Equal(" 4/4", Text("StatsAll"));
		Level level = Saved().Levels[0];
		Assert.Equal(new[] { 1, 1, 1 }, new[] { level.Stars, level.isDone, Saved().SumStars });
		Assert.True(level.Score > 0);
		Run("tap Menu");
		Assert.False(Shown("Level2Lock"));
		Assert.Equal("1", Text("TotalStars"));
	}

	[Fact]
	public void AnEmptyMagazineClicksAndRechargeFillsIt()
	{
		Enter(1);
		// Six shots empty the magazine; the seventh only plays the empty sound, which must be the
		// last log line.
		for (int i = 0; i < 6; i++) Run("shoot 20 700");
		Assert.Equal("0/6", Text("Ammo"));
		Assert.True(Shown("ReloadPrompt"));
		Run("shoot 20 700");
		Assert.EndsWith("Sound: empty" + Environment.NewLine, Log);
		Run("tap Recharge");
		Assert.Equal("6/6", Text("Ammo"));
		Assert.False(Shown("ReloadPrompt"));
	}

	[Fact]
	public void TheWeaponPanelChoosesAnOwnedWeapon()
	{
		// Owning weapon index 2 shows it as WeaponItem3, while WeaponItem2 stays locked.
		Write(data => data.Weapon[2] = 1);
		Enter(1);
		Run("tap ChoiseWeapon");
		Assert.True(Shown("PanelWeaponChoise") && Shown("WeaponItem2Lock"));
		// A locked item neither closes the panel nor changes the magazine, and the panel closes by
		// itself within 2 seconds.
		Run("tap WeaponItem2");
		Assert.True(Shown("PanelWeaponChoise") && Text("Ammo") == "6/6");
		Run("wait 2");
		Assert.False(Shown("PanelWeaponChoise"));
		Run("tap ChoiseWeapon", "tap WeaponItem3");
		Assert.False(Shown("PanelWeaponChoise"));
		Assert.Equal("10/10", Text("Ammo"));
		Assert.True(Shown("WeaponImage3") && !Shown("WeaponImage1"));
		Assert.Equal(2, Saved().CurrentWeapon);
	}

	[Fact]
	public void TheShopUnlocksByStarsAndTicksTheChoice()
	{
		// With 25 stars, weapon 3 at a price of 25 is open, while weapon 4 at 40 stays locked.
		Write(data => data.SumStars = 25);
		Run("tap Play", "tap Shop");
		Assert.Equal(new[] { "0", "10", "25", "40", "60" }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5 }, i => Text("BuyWeapon" + i + "Price")));
		Assert.True(!Shown("BuyWeapon3Lock") && Shown("BuyWeapon4Lock") && Shown("BuyWeapon1Tick") && !Shown("BuyWeapon3Tick"));
		Assert.Equal(0, Saved().Weapon[2]);
		// The locked BuyWeapon4 changes nothing, and BuyWeapon3 is saved as 2 and takes the tick.
		Run("tap BuyWeapon4", "tap BuyWeapon3");
		Assert.True(Shown("BuyWeapon3Tick") && !Shown("BuyWeapon4Tick"));
		Assert.Equal(new[] { 2, 0, 2, 0, 0 }, Saved().Weapon);
		Write(data => { data.SumStars = 60; data.Weapon[4] = 2; });
		// The shop is reopened through Levels and Main so the raised save is read again, and
		// weapon 4 stays unbought despite 60 stars.
		Run("tap CloseShop", "tap Back", "tap Play", "tap Shop", "tap BuyWeapon2");
		Assert.Equal(new[] { 2, 2, 2, 0, 2 }, Saved().Weapon);
	}

	[Fact]
	public void SettingsAreShownSavedAndFollowed()
	{
		Run("tap Settings", "tap Vibration", "tap Music");
		Assert.True(Shown("VibrationOff") && Shown("MusicOff") && !Shown("SoundOff"));
		Assert.Equal(new[] { 0, 1, 0 }, new[] { Saved().vibro, Saved().sound, Saved().music });
		// Player.Reset followed by Program.Start imitates a restart over the same save folder.
		Player.Reset();
		Program.Start();
		Run("tap Settings");
		Assert.True(Shown("VibrationOff") && Shown("MusicOff"));
		Run("tap Music", "tap CloseSettings", "tap Play", "tap Back");
		// Only one Music-tagged object may exist after passing from Main to Levels and back.
		Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
		AudioSource music = GameObject.FindGameObjectWithTag("Music").audio;
		Assert.Equal(1, music.volume);
		// Each message name plays its track, and carriage returns are stripped so the check holds
		// for either line ending.
		foreach (string track in new[] { "InGameMusic", "GameOver", "Win", "InMenuMusic" }) music.SendMessage(track);
		Assert.EndsWith("Sound: game\nSound: game over\nSound: win\nSound: menu\n", Log.Replace("\r", ""));
		Enter(1);
		while (ShootBird() == null) { }
		Assert.DoesNotContain("Vibrate", Log);
	}

	[Fact]
	public void PauseStopsTimeAndLeadsToTheShop()
	{
		Enter(1);
		// Back during a level pauses it instead of leaving: time stops, the Pause collider turns
		// off and bird sounds are muted.
		Run("wait 2", "back");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PanelPause") && !Get<BoxCollider>("Pause").enabled);
		Mover bird = Player.Objects().First(go => go.GetComponent<Mover>() != null).GetComponent<Mover>();
		Assert.True(bird.audio.mute);
		Run("tap Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PanelPause") || bird.audio.mute);
		Run("back");
		Assert.True(Shown("PanelPause") && Scene == "Level1");
		// The shop replaces the pause panel, and closing it returns to the still-paused panel.
		Run("tap Continue", "tap Pause", "tap Shop");
		Assert.True(Shown("PanelShop") && !Shown("PanelPause"));
		Run("tap CloseShop");
		Assert.True(Shown("PanelPause") && Time.timeScale == 0);
		// With the AdMob object destroyed, the shop must still open and close the same way.
		UnityEngine.Object.Destroy(GameObject.Find("AdMob"));
		Run("tap Shop", "tap CloseShop", "tap Shop");
		Assert.True(Shown("PanelShop") && !Shown("PanelPause"));
		Run("tap CloseShop", "back");
		Assert.Equal("Levels", Scene);
	}

	[Fact]
	public void PanelsClose()
	{
		Run("tap Settings");
		Assert.True(Shown("SettingsPanel"));
		Run("tap CloseSettings");
		Assert.False(Shown("SettingsPanel"));
		// CloseBlockUI hides only the block layer, so the shop stays open.
		Run("tap Play", "tap Shop", "tap CloseBlockUI");
		Assert.True(Shown("ShopPanel") && !Shown("BlockUI") && !Shown("LevelsPanel"));
		Run("tap CloseShop");
		Assert.True(Shown("LevelsPanel") && !Shown("ShopPanel"));
	}

	[Fact]
	public void TheTutorialFreezesTimeOnTheFirstPlayOnly()
	{
		// On the first play the tutorial appears and the time slider stays full, because the clock
		// is held.
		Run("tap Play", "tap Level1", "wait 3");
		Assert.True(Shown("PanelEdu"));
		Assert.Equal(1, Get<UISlider>("TimeSlider").value);
		Run("tap CloseTutorial", "wait 2");
		Assert.True(Get<UISlider>("TimeSlider").value < 1 && !Shown("PanelEdu"));
		// After leaving through the pause panel, entering Level1 again shows no tutorial and time
		// runs at normal speed.
		Run("tap Pause", "back", "tap Level1");
		Assert.False(Shown("PanelEdu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheLevelShowsItsLocationAndNumber()
	{
		Run("tap Play", "tap MegaChit", "tap Back");
		string[] names = { "F O R E S T", "S W A M P", "F I E L D" };
		string[] backs = { "BackForest", "BackSwamp", "BackField" };
		for (int i = 0; i < 3; i++)
		{
			// Levels 9, 18 and 27 fall in one location each. Array.Find returns the first shown
			// background, so a match also proves that none listed before it is shown.
			Enter(9 * i + 9);
			Assert.Equal(names[i], Text("Location"));
			Assert.Equal((9 * i + 9).ToString(), Text("LevelNumber"));
			Assert.Equal(backs[i], Array.Find(backs, Shown));
			Run("wait 66", "tap Menu");
		}
	}

	[Fact]
	public void MegaChitOpensEveryLevelAndAddsStars()
	{
		Run("tap Play", "tap MegaChit", "tap Back", "tap Play");
		Assert.All(Saved().Levels, level => Assert.Equal(1, level.isDone));
		Assert.Equal(100, Saved().SumStars);
		Assert.False(Shown("Level27Lock"));
		Assert.Equal("100", Text("TotalStars"));
	}

	[Fact]
	public void OneCubeStandsBehindAnOpenPanelAndStopsShots()
	{
		Assert.Null(GameObject.Find("Cube(Clone)"));
		Run("tap Settings");
		// Exactly one Cube(Clone) stands behind the settings panel, and closing the panel removes
		// it.
		Assert.Single(Player.Objects(), go => go.name == "Cube(Clone)");
		Run("tap CloseSettings");
		Assert.Null(GameObject.Find("Cube(Clone)"));
		Enter(1);
		Assert.Null(GameObject.Find("WeaponChoiseCube(Clone)"));
		Run("tap ChoiseWeapon");
		Assert.True(Shown("WeaponChoiseCube(Clone)"));
		// With the weapon panel open and the game paused, a shot at the screen centre spends no
		// round.
		Run("tap Pause", "shoot 640 360");
		Assert.Equal("6/6", Text("Ammo"));
	}

	[Fact]
	public void WhatAShotLeavesRemovesItself()
	{
		Enter(1);
		while (ShootBird() == null) { }
		Assert.True(Shown("Trail(Clone)") && Shown("Reward(Clone)") && Shown("KilledDuck(Clone)"));
		Assert.Contains("Sound: fall", Log);
		// Each leftover has its own lifetime: the trail is gone by 0.5 seconds, the reward by 1.1
		// and the fallen duck by 3.1.
		Run("wait 0.5");
		Assert.False(Shown("Trail(Clone)"));
		Run("wait 0.6");
		Assert.False(Shown("Reward(Clone)"));
		Run("wait 2");
		Assert.False(Shown("KilledDuck(Clone)"));
		// Turns sound off through the save, so the next kill must log no Sound line.
		Write(data => data.sound = 0);
		ClearLog();
		while (ShootBird() == null) { }
		Assert.DoesNotContain("Sound:", Log);
		Run("tap Pause");
		Assert.True(Get<AudioSource>("KilledDuck(Clone)").mute);
		Run("tap Continue");
		Assert.False(Get<AudioSource>("KilledDuck(Clone)").mute);
	}

	[Fact]
	public void ThePopupListLogsTheChoice()
	{
		Run("tap Settings", "tap High");
		Assert.EndsWith("High" + Environment.NewLine, Log);
	}

	[Fact]
	public void AdsAreAskedOfTheAdService()
	{
		// Program.Start alone has already shown an interstitial and a banner.
		Assert.Contains("interstitial shown", Log);
		Assert.Contains("banner shown", Log);
		Run("tap HideBanner");
		Assert.EndsWith("banner hidden" + Environment.NewLine, Log);
		Run("tap ShowBanner", "wait 30");
		Assert.EndsWith("banner loaded for YOUR_PUBLISHER_ID\nAdMob: banner shown\n", Log.Replace("\r", ""));
		// Each place is a '|'-separated run of commands whose last command must show an
		// interstitial.
		string[] places = { "tap Interstitial", "tap Play|tap Shop|tap BuyWeapon1", "tap CloseShop|tap Level1|tap CloseTutorial|tap Pause|tap Shop|tap CloseShop", "tap Continue|wait 66" };
		foreach (string place in places)
		{
			string[] taps = place.Split('|');
			Run(taps.Take(taps.Length - 1).ToArray());
			// Zeroing this pref and clearing the log just before the last command makes the check
			// see only what that command shows.
			PrefsObject.GetInstance().SetPref("InterstitialsShownSeconds", 0.0);
			ClearLog();
			Run(taps.Last());
			Assert.Contains("interstitial shown", Log);
		}
		AdMobPlugin plugin = Get<AdMobPlugin>("AdMob");
		int received = plugin.GetReceived();
		plugin.target.keywords = new[] { "ducks" };
		plugin.SetTarget();
		Assert.Contains("target set (gender 0, born 0-0-0, 1 keywords)", Log);
		// Reconfigure loads one more ad while loadOnReconfigure is on; with it off, ShowBanner
		// finds nothing loaded.
		plugin.Reconfigure();
		Assert.Equal(received + 1, plugin.GetReceived());
		plugin.loadOnReconfigure = false;
		plugin.Reconfigure();
		plugin.ShowBanner();
		Assert.Equal("no banner loaded", plugin.GetLastError());
		plugin.enableBanner = false;
		ClearLog();
		Run("wait 30");
		Assert.DoesNotContain("banner loaded", Log);
		GameObject panel = new GameObject("PanelGameOver");
		panel.SetActive(false);
		// No frame is stepped before the panel is activated, so Player.Step has run no Start on
		// this plugin. Enabling the panel must throw nothing and leave today's count unchanged.
		AdMobPlugin unstarted = new GameObject("AdMob").AddComponent<AdMobPlugin>();
		unstarted.enableInterstitial = true;
		unstarted.interstitialsLimitation = 10;
		panel.AddComponent<AdMobInterOnEnable>().plugin = unstarted;
		int shown = PrefsObject.GetInstance().GetPref<int>("InterstitialsTodayShownCount", 0);
		PrefsObject.GetInstance().SetPref("InterstitialsShownSeconds", 0.0);
		panel.SetActive(true);
		Assert.DoesNotContain("Exception", Log);
		Assert.Equal(shown, PrefsObject.GetInstance().GetPref<int>("InterstitialsTodayShownCount", 0));
	}
}
