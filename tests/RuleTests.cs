// The rules, branches and error paths that the jobs rest on.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests : Game
{
	[Fact]
	public void SavedStarsJoinTheQuestAndTheScoreOfTwoPlays()
	{
		Enter(1);
		GameController gc = Get<GameController>("GameController");
		// Reads the save again on each call and returns the first level's stars, the total stars
		// and the best score as an int.
		Func<int[]> saved = () => new[] { Saved().Levels[0].Stars, Saved().SumStars, (int)Saved().Levels[0].Score };
		gc.Stars = 1; gc.doneQuest = 1; gc.Score = 50;
		gc.GetComponent<SaveGame>().Save();
		Assert.Equal(new[] { 1, 1, 50 }, saved());
		// A second play scores 40 and earns only the score star. The expected 2 shows that the
		// earlier quest star and this score star add up, while the best score stays at 50.
		gc.doneQuest = 0; gc.doneScore = 1; gc.Score = 40;
		gc.GetComponent<SaveGame>().Save();
		Assert.Equal(new[] { 2, 2, 50 }, saved());
		// Repeating the quest star without the score star leaves the counts at 2, so a star
		// already held is not counted twice.
		gc.Stars = 1; gc.doneQuest = 1; gc.doneScore = 0;
		gc.GetComponent<SaveGame>().Save();
		Assert.Equal(new[] { 2, 2, 50 }, saved());
		gc.Stars = 3;
		gc.GetComponent<SaveGame>().Save();
		Assert.Equal(new[] { 3, 3, 50 }, saved());
	}

	[Fact]
	public void TheQuestStarNeedsEveryBirdTargetAndCountsStopAtThem()
	{
		// Marks the first level done before level 2 is entered.
		Write(data => data.Levels[0].isDone = 1);
		Enter(2);
		Assert.True(Shown("QuestDuck1") && Shown("QuestDuck2") && !Shown("QuestDuck3") && !Shown("QuestAll"));
		// Finishing the Duck1 target alone must not give the quest star. It appears only once
		// Duck2 is done too.
		ShootUntil(() => Text("QuestDuck1") == "2/2", "Duck1");
		Assert.False(Shown("StarQuest"));
		ShootUntil(() => Shown("StarQuest"), "Duck2");
		// Shoots more Duck1 until the score slider passes 0.6. The counter must stay capped at its
		// target of 2/2.
		ShootUntil(() => Get<UISlider>("ScoreSlider").value > 0.6f, "Duck1");
		Assert.Equal("2/2", Text("QuestDuck1"));
	}

	[Fact]
	public void TheTimerSpriteFollowsTheTimeLeft()
	{
		Enter(1);
		UISprite sprite = Get<UISprite>("TimeForeground");
		// The waits add up: after 20 s the sprite is progr-45, after 26 s it is progr-46 at full
		// alpha, after 33 s its alpha is below 1, and after 46 s it is progr-48.
		Run("wait 20");
		Assert.Equal("progr-45", sprite.spriteName);
		Run("wait 6");
		Assert.Equal("progr-46", sprite.spriteName);
		Assert.Equal(1, sprite.alpha);
		Run("wait 7");
		Assert.True(sprite.alpha < 1);
		Run("wait 13");
		Assert.Equal("progr-48", sprite.spriteName);
	}

	[Fact]
	public void EachWeaponSpreadsItsShotsOverItsOwnRange()
	{
		Write(data => data.Weapon = new[] { 2, 1, 1, 1, 1 });
		Enter(1);
		// Gives the smallest and largest offset from the aim point for each weapon, by index.
		float[] down = { 1, 0, 0.7f, 0.5f, 0 }, up = { 1.5f, 0, 1.2f, 1, 0.5f };
		Vector3 aim = Camera.main.ScreenPointToRay(new Vector3(20, 700, 0)).origin;
		for (int w = 0; w < 5; w++)
		{
			// The first weapon needs no switch, so switching starts from the second.
			if (w > 0) Run("tap ChoiseWeapon", "tap WeaponItem" + (w + 1));
			for (int i = 0; i < 10; i++)
			{
				Run("tap Recharge", "shoot 20 700");
				Vector3 trail = Player.Objects().FindLast(go => go.name == "Trail(Clone)").transform.position;
				float dx = Math.Abs(trail.x - aim.x), dy = Math.Abs(trail.y - aim.y), d = Math.Max(dx, dy);
				// The trail must lie on the horizontal or vertical line through the aim. Its
				// larger offset must be zero or within that weapon's range. For index 2, that
				// range is 0.7 to 1.2.
				Assert.True(Math.Min(dx, dy) < 1e-3 && (d < 1e-3 || d >= down[w] - 1e-3 && d <= up[w] + 1e-3));
			}
		}
	}

	[Fact]
	public void AShotHurtsWhatIsWithinTheWeaponRadius()
	{
		Write(data => data.Weapon[1] = 1);
		Enter(1);
		Run("tap ChoiseWeapon", "tap WeaponItem2");
		GameObject duck = null;
		// Waits up to 20 s, in 200 steps of 0.1 s, for a Duck1 inside |x| < 15 and |y| < 8.
		for (int i = 0; i < 200 && duck == null; i++, Run("wait 0.1"))
			duck = Player.Objects().Find(go => go.name == "Duck1(Clone)" && Math.Abs(go.transform.position.x) < 15 && Math.Abs(go.transform.position.y) < 8);
		// A shot 3.2 units off leaves the duck alive, but one 2.5 units off removes it. So the
		// second weapon's radius lies between 2.5 and 3.2.
		Shoot(duck.transform.position + new Vector3(3.2f, 0, 0));
		Assert.Contains(duck, Player.Objects());
		Shoot(duck.transform.position + new Vector3(2.5f, 0, 0));
		Assert.DoesNotContain(duck, Player.Objects());
	}

	[Fact]
	public void InterstitialsKeepToTheDayTheSessionAndTheDelay()
	{
		AdMobPlugin plugin = Get<AdMobPlugin>("AdMob");
		PrefsObject prefs = PrefsObject.GetInstance();
		Func<bool> shown = () =>
		{
			ClearLog();
			Run("tap Interstitial");
			return Log.Contains("interstitial shown");
		};
		// Sets the last-shown time to now in Unix seconds, so the delay blocks the ad.
		prefs.SetPref("InterstitialsShownSeconds", Math.Floor((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds));
		Assert.False(shown());
		plugin.interstitialsLimitation = 2;
		prefs.SetPref("InterstitialsShownSeconds", 0.0);
		Assert.True(shown());
		prefs.SetPref("InterstitialsShownSeconds", 0.0);
		Assert.False(shown());
		// DayOfYear % 365 + 1 never equals today's day number, so the day-based count resets.
		prefs.SetPref("InterstitialsShownDate", DateTime.Today.DayOfYear % 365 + 1);
		Assert.True(shown());
		// With a per-session limit, 3 blocks and 4 allows, so the session count at this point is
		// 3.
		plugin.limitationType = AdLimitation.PerSession;
		plugin.interstitialsLimitation = 3;
		prefs.SetPref("InterstitialsShownSeconds", 0.0);
		Assert.False(shown());
		plugin.interstitialsLimitation = 4;
		Assert.True(shown());
	}

	[Fact]
	public void AMissingSaveFileIsPassedOverOrLogged()
	{
		Run("tap Play");
		// Deletes the save after the menu has loaded. The shop taps must neither recreate it nor
		// log an error.
		File.Delete(SavePath);
		Run("tap MegaChit", "tap Shop", "tap BuyWeapon1", "tap CloseShop");
		Assert.False(File.Exists(SavePath));
		Assert.True(Shown("Level2Lock"));
		Assert.DoesNotContain("Error", Log);
		// Entering a level logs FileNotFoundException. Play still goes on: the timer runs and the
		// ammo shows 6/6.
		Run("tap Level1", "wait 2");
		Assert.Contains("Error: FileNotFoundException", Log);
		Assert.True(Get<UISlider>("TimeSlider").value < 1);
		Assert.Equal("6/6", Text("Ammo"));
	}
}
