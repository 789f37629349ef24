// The host's scenes. Unity would load them from the build; here each is built in code as the plainest
// set of objects whose fields the game's scripts read. There is no art: a sprite is only its name.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Weapon prices by weapon id, read by Price: id 0 costs 0 and id 4 costs 60. Any id outside 0
	/// to 4 throws an IndexOutOfRangeException there.
	/// </summary>
	static readonly int[] Prices = { 0, 10, 25, 40, 60 };

	public static void Register()
	{
		// Clearing first means a second Register call does not add every scene twice. The order of
		// the Add calls gives each scene its position: Loading 0, Main 1, Levels 2, and Level1 to
		// Level27 at 3 to 29. The levelLoad values set below (2 for Play, 1 for Back, i + 2 for
		// level button i) match these positions.
		Player.Scenes.Clear();
		Add("Loading", () => Obj("LoadScene").AddComponent<LoadScene>());
		Add("Main", MainMenu);
		Add("Levels", Levels);
		for (int i = 1; i <= 27; i++)
		{
			// Each lambda needs its own copy of the number. A C# for loop shares one variable, so
			// capturing i itself would make every scene build Level(28), its value after the loop.
			int id = i;
			Add("Level" + id, () => Level(id));
		}
	}

	static void Add(string name, Action build)
	{
		Player.Scenes.Add(new KeyValuePair<string, Action>(name, build));
	}

	static void MainMenu()
	{
		// The menu objects are built in the order listed. Objects created later come after earlier
		// ones in the object list that GameObject.Find searches.
		Obj("StartGame").AddComponent<StartGame>();
		CommonSettings common = Obj("CommonSettings").AddComponent<CommonSettings>();
		// The two backing cubes differ only in size: 100 by 100 for the general one and 20 by 20
		// for the weapon choice.
		common.cube = Cube("Cube", 100);
		common.weaponChoiseCube = Cube("WeaponChoiseCube", 20);
		// The music carrier is a prefab holding the four menu and game clips. Objects found by the
		// Music tag are this object or copies made from it.
		GameObject musika = Prefab("Music");
		musika.tag = "Music";
		musika.AddComponent<SaveGame>();
		musika.AddComponent<AudioSource>();
		music tracks = musika.AddComponent<music>();
		tracks.menu = Clip("menu");
		tracks.game = Clip("game");
		tracks.gameOver = Clip("game over");
		tracks.win = Clip("win");
		Obj("MusicDelete").AddComponent<musicdelete>().Musika = musika;
		Obj("AndroidButtons").AddComponent<AndroidButtons>();
		AdMob();
		Button("Play").AddComponent<OnClickButton>().levelLoad = 2;
		// The panel starts inactive, so every button built under it is inactive in the hierarchy.
		// GameObject.Find, and so a tap or a look by name, cannot reach them until the panel is
		// switched on.
		GameObject settings = Obj("SettingsPanel", null, false);
		settings.AddComponent<ActivateMesh>();
		Button("Settings").AddComponent<OpenSetPanel>().PanelSet = settings;
		Button("CloseSettings", settings).AddComponent<OpenSettings>().PanelSet = settings;
		string[] toggles = { "Vibration", "Sound", "Music" };
		// The three toggles get ID 1 (Vibration), 2 (Sound) and 3 (Music). Each has an "off"
		// sprite that Sprite leaves inactive.
		for (int i = 0; i < 3; i++)
		{
			GameObject toggle = Button(toggles[i], settings);
			toggle.AddComponent<SaveGame>();
			SettingChoise choise = toggle.AddComponent<SettingChoise>();
			choise.ID = i + 1;
			choise.Active = Sprite(toggles[i] + "Off", toggle, "off");
		}
		GameObject list = Obj("PopupList", settings);
		list.AddComponent<UIWidget>();
		list.AddComponent<PopurList>();
		// Each item is a child of PopupList. On a tap, PopupItem sends OnSelection with the item's
		// own name, such as "Medium", to that parent.
		foreach (string item in new[] { "Low", "Medium", "High" }) Button(item, list).AddComponent<PopupItem>();
		Button("Exit").AddComponent<Exit>();
		Button("ShowBanner").AddComponent<AdMobPluginBannerShow>();
		Button("HideBanner").AddComponent<AdMobPluginBannerHide>();
		Button("Interstitial").AddComponent<AdMobPluginInterstitialButton>();
	}

	static void Levels()
	{
		GameObject panel = Obj("LevelsPanel");
		// Level button i loads scene position i + 2 but stores level i - 1, a zero-based index.
		// Level1 loads position 3 and has level 0; Level27 loads 29 and has level 26.
		for (int i = 1; i <= 27; i++)
		{
			GameObject button = Button("Level" + i, panel);
			button.AddComponent<SaveGame>();
			button.AddComponent<OnClickButton>().levelLoad = i + 2;
			LoadInfo info = button.AddComponent<LoadInfo>();
			info.level = i - 1;
			info.Stars = new GameObject[3];
			// Star and lock sprites are created inactive, for example Level5Star1 to Level5Star3
			// and Level5Lock.
			for (int s = 0; s < 3; s++) info.Stars[s] = Sprite("Level" + i + "Star" + (s + 1), button, "star");
			info.LockSprite = Sprite("Level" + i + "Lock", button, "lock");
		}
		GameObject total = Label("TotalStars", panel).gameObject;
		total.AddComponent<SaveGame>();
		total.AddComponent<UpdateStars>();
		Button("Back", panel).AddComponent<OnClickButton>().levelLoad = 1;
		Button("MegaChit", panel).AddComponent<MegaChit>();
		// The shop starts hidden. Shop and CloseShop carry the same two panels in opposite roles,
		// so each button names the panel it opens and the one it closes.
		GameObject shop = Obj("ShopPanel", null, false);
		shop.AddComponent<ActivateMesh>();
		OpenPanel open = Button("Shop", panel).AddComponent<OpenPanel>();
		open.PanelOpen = shop;
		open.PanelClose = panel;
		OpenPanel close = Button("CloseShop", shop).AddComponent<OpenPanel>();
		close.PanelOpen = panel;
		close.PanelClose = shop;
		// AdMob() creates a separate tagged AdMob object on each call. In this scene one plugin is
		// shared by all five BuyWeapon items.
		Shop(shop, AdMob());
		Obj("AndroidButtons").AddComponent<AndroidButtons>();
	}

	static void Shop(GameObject shop, AdMobPlugin plugin)
	{
		// BlockUI is active from the start, as a child of the still-hidden shop. Its close button
		// holds the block itself as Panel.
		GameObject block = Obj("BlockUI", shop);
		Button("CloseBlockUI", block).AddComponent<CloseBlockUI>().Panel = block;
		for (int i = 0; i < 5; i++)
		{
			// Items are named BuyWeapon1 to BuyWeapon5 but carry ID 0 to 4. For example,
			// BuyWeapon3 has ID 2 and price 25.
			string name = "BuyWeapon" + (i + 1);
			GameObject item = Button(name, shop);
			item.AddComponent<SaveGame>();
			BuyWeapon buy = item.AddComponent<BuyWeapon>();
			buy.ID = i;
			buy.Weapon = Price(item, i);
			buy.Lock = Sprite(name + "Lock", item, "lock");
			buy.tick = Sprite(name + "Tick", item, "tick");
			buy.label = Label(name + "Price", item);
			buy.plugin = plugin;
		}
	}

	static void Level(int id)
	{
		// The world camera has culling mask 1 (layer 0 only). The UI camera has 1 << 5 = 32 (layer
		// 5 only). NGUITools.FindCameraForLayer(5) therefore skips the main camera and returns the
		// UI camera, which matches the HUD's layer 5.
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -30);
		Camera main = camera.AddComponent<Camera>();
		main.orthographicSize = 12;
		main.cullingMask = 1;
		GameObject ui = Obj("UI Root");
		GameObject uiCamera = Obj("UI Camera", ui);
		uiCamera.tag = "Camera";
		uiCamera.AddComponent<Camera>().cullingMask = 1 << 5;
		GameObject hud = Obj("HUD", ui);
		hud.layer = 5;
		hud.AddComponent<HUDRoot>();

		GameObject controller = Obj("GameController");
		controller.tag = "GameController";
		controller.AddComponent<SaveGame>();
		controller.AddComponent<AudioSource>();
		GameController gc = controller.AddComponent<GameController>();
		Education education = controller.AddComponent<Education>();
		gc.IDLevel = id;
		gc.timer = 60;
		// Settings grow with the level number using integer division. For level 7: ScoreMax = 170,
		// DuckCountWave = 3 + 7 / 5 = 4. For level 27: ScoreMax = 370, DuckCountWave = 8.
		gc.ScoreMax = 100 + 10 * id;
		gc.startWait = 1;
		gc.waveWait = 3;
		gc.spawnWait = 1;
		gc.DuckCountWave = 3 + id / 5;
		gc.deltaSpawn = 0.05f;
		gc.deltaSpeed = 0.5f;
		// Odd levels set one total count: level 7 gives 4 + 7 / 3 = 6. Even levels set per-bird
		// counts instead: level 10 gives 3, 2 and 1. Levels 2 to 8 give 2, 1 and 0, so their third
		// count is zero.
		if (id % 2 == 1)
		{
			gc.CountMaxAll = 4 + id / 3;
		}
		else
		{
			gc.Bird01CountMax = 2 + id / 9;
			gc.Bird02CountMax = 1 + id / 9;
			gc.Bird03CountMax = id / 9;
		}
		gc.emptyShot = Clip("empty");
		// One plugin serves both this level's shop items and the game-over panel.
		AdMobPlugin plugin = AdMob();

		GameObject trail = Prefab("Trail");
		GameObject[] guns = new GameObject[5];
		// For guns 1 to 5: bullets 6, 8, 10, 12, 14; damage 1 + (i + 1) / 2 = 1, 2, 2, 3, 3;
		// radius 1.5 to 2.5 in steps of 0.25. Each gun also gets its price component.
		for (int i = 0; i < 5; i++)
		{
			guns[i] = Obj("Gun" + (i + 1));
			Info info = guns[i].AddComponent<Info>();
			info.bulletMax = 6 + 2 * i;
			info.damage = 1 + (i + 1) / 2;
			info.radius = 1.5f + 0.25f * i;
			info.trail = trail;
			info.shotAudio = Clip("shot" + (i + 1));
			Price(guns[i], i);
		}
		// The default weapon and Weapon1 are the same object, the first gun.
		gc.defaultWeapon = gc.Weapon1 = guns[0];
		gc.Weapon2 = guns[1];
		gc.Weapon3 = guns[2];
		gc.Weapon4 = guns[3];
		gc.Weapon5 = guns[4];

		GameObject killed = Prefab("KilledDuck");
		killed.AddComponent<AudioSource>().clip = Clip("fall");
		killed.AddComponent<DestroyKilledDuck>();
		GameObject reward = Prefab("Reward");
		reward.AddComponent<UILabel>();
		reward.AddComponent<TweenPosition>();
		reward.AddComponent<DestroyMe>();
		// Birds 1 to 3 are named Duck1 to Duck3 and tagged Duck. The fourth is named Bird and
		// tagged Kill. Health is 1, 1, 2, 1; reward is 10, 15, 20, 0; speed is 4 to 7. Every bird
		// gets a 2 by 2 box collider.
		gc.Duck = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject bird = Prefab(i < 3 ? "Duck" + (i + 1) : "Bird");
			bird.tag = i < 3 ? "Duck" : "Kill";
			Health health = bird.AddComponent<Health>();
			health.ID = i + 1;
			health.health = i == 2 ? 2 : 1;
			health.reward = i < 3 ? 10 + 5 * i : 0;
			health.KillDuck = killed;
			health.Reward = reward;
			bird.AddComponent<Mover>().speed = 4 + i;
			bird.AddComponent<tk2dSpriteAnimator>();
			bird.AddComponent<AudioSource>();
			bird.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
			gc.Duck[i] = bird;
		}
		for (int i = 0; i < 4; i++)
		{
			// Four points, all named SpawnPoint and tagged alike: (-30, 4), (-30, -4), (30, 4) and
			// (30, -4), two at each side.
			GameObject point = Obj("SpawnPoint");
			point.tag = "SpawnPoint";
			point.transform.position = new Vector3(i < 2 ? -30 : 30, i % 2 == 0 ? 4 : -4, 0);
		}
		// The trigger box is centred at the origin and spans x from -38 to 38 and y from -20 to
		// 20. The spawn points at x = ±30 lie inside it. The host's look command leaves this tag
		// out of the button list even though the box has a collider and a script.
		GameObject boundery = Obj("Boundery");
		boundery.tag = "boundery";
		BoxCollider field = boundery.AddComponent<BoxCollider>();
		field.isTrigger = true;
		field.size = new Vector3(76, 40, 2);
		boundery.AddComponent<DestroyByBoundery>();
		for (int i = 0; i < 2; i++)
		{
			GameObject cloud = Obj("Cloud" + (i + 1));
			// Clouds start at x = -10 and x = 10, both at height 8 and depth 5.
			cloud.transform.position = new Vector3(20 * i - 10, 8, 5);
			cloud.AddComponent<MoveClouds>().speed = 1;
		}
		string[] backs = { "Forest", "Swamp", "Field" };
		// The three backgrounds are created active, unlike Sprite's default. They carry IDs 1 to 3
		// and sprites forest, swamp and field.
		for (int i = 0; i < 3; i++) Sprite("Back" + backs[i], null, backs[i].ToLower(), true).AddComponent<ChoiseBack>().ID = i + 1;

		Label("Location", ui).gameObject.AddComponent<ChoiseLabel>();
		Label("LevelNumber", ui).gameObject.AddComponent<UpdateInfoLevel>();
		gc.TimeSlider = Obj("TimeSlider", ui).AddComponent<UISlider>();
		// The time slider starts full. Its foreground sprite is active, with an alpha tween to 0.3
		// that stays off until enabled.
		gc.TimeSlider.value = 1;
		gc.ForegroundAnim = Sprite("TimeForeground", gc.TimeSlider.gameObject, "progr-45", true);
		gc.TimeSlider.foreground = gc.ForegroundAnim.transform;
		TweenAlpha fade = gc.ForegroundAnim.AddComponent<TweenAlpha>();
		fade.to = 0.3f;
		fade.enabled = false;
		gc.ScoreSlider = Obj("ScoreSlider", ui).AddComponent<UISlider>();
		TweenScale pulse = gc.ScoreSlider.gameObject.AddComponent<TweenScale>();
		pulse.from = new Vector3(1.2f, 1.2f, 1);
		pulse.enabled = false;
		// Quest labels start inactive. Each is stored both as a label and as its object.
		gc.BirdAll = Label("QuestAll", ui, false);
		gc.Bird01 = Label("QuestDuck1", ui, false);
		gc.Bird02 = Label("QuestDuck2", ui, false);
		gc.Bird03 = Label("QuestDuck3", ui, false);
		gc.BirdAllQuest = gc.BirdAll.gameObject;
		gc.Bird01Quest = gc.Bird01.gameObject;
		gc.Bird02Quest = gc.Bird02.gameObject;
		gc.Bird03Quest = gc.Bird03.gameObject;
		gc.StarQuest = Sprite("StarQuest", ui, "star");
		gc.StarScore = Sprite("StarScore", ui, "star");
		gc.StarTime = Sprite("StarTime", ui, "star");
		// The result label starts inactive. Its scale tween runs from zero to the default one when
		// enabled.
		UILabel result = Label("Result", ui, false);
		TweenScale grow = result.gameObject.AddComponent<TweenScale>();
		grow.from = Vector3.zero;
		grow.enabled = false;
		gc.resultLevel = result.gameObject;

		GameObject stats = Obj("PanelStats", ui, false);
		gc.PanelStats = stats;
		gc.AllStatsLabel = Label("StatsAll", stats, false);
		gc.Bird01StatsLabel = Label("StatsDuck1", stats, false);
		gc.Bird02StatsLabel = Label("StatsDuck2", stats, false);
		gc.Bird03StatsLabel = Label("StatsDuck3", stats, false);
		gc.CountAllStats = gc.AllStatsLabel.gameObject;
		gc.CountBird01Stats = gc.Bird01StatsLabel.gameObject;
		gc.CountBird02Stats = gc.Bird02StatsLabel.gameObject;
		gc.CountBird03Stats = gc.Bird03StatsLabel.gameObject;
		gc.ProgressTimeStat = Obj("StatsTime", stats).AddComponent<UISlider>();
		gc.ProgressScoreStat = Obj("StatsScore", stats).AddComponent<UISlider>();
		gc.StarsSt = new GameObject[3];
		for (int s = 0; s < 3; s++) gc.StarsSt[s] = Sprite("StatsStar" + (s + 1), stats, "star");
		// The Next button lives in the stats panel. Its lock sprite is inactive at first.
		gc.ButtonNext = Button("Next", stats);
		gc.ButtonNext.AddComponent<OnClickButton>().next = true;
		gc.SpriteLock = Sprite("NextLock", gc.ButtonNext, "lock");
		// Leave runs for both end panels, so two objects are named Restart and two Menu. A tap by
		// name reaches the first active one in the object list.
		Leave(stats);
		gc.PanelGameOver = Obj("PanelGameOver", ui, false);
		gc.PanelGameOver.AddComponent<AdMobInterOnEnable>().plugin = plugin;
		gc.GameOverTime = Sprite("GameOverTime", gc.PanelGameOver, "time");
		gc.GameOverDuck = Sprite("GameOverDuck", gc.PanelGameOver, "duck");
		Leave(gc.PanelGameOver);

		UILabel ammo = Label("Ammo", ui);
		ammo.gameObject.AddComponent<UIUpdate>().bul = ammo;
		GameObject recharge = Button("Recharge", ui);
		TweenScale call = recharge.AddComponent<TweenScale>();
		call.to = new Vector3(1.2f, 1.2f, 1);
		call.enabled = false;
		recharge.AddComponent<Recharge>();
		// The prompt is a sprite and so starts inactive. Its scale tween starts from zero.
		GameObject prompt = Sprite("ReloadPrompt", recharge, "reload");
		prompt.AddComponent<TweenScale>().from = Vector3.zero;
		prompt.AddComponent<AnimPlayRecharge>();

		GameObject images = Obj("WeaponImages", ui);
		SetActiveSprite shown = images.AddComponent<SetActiveSprite>();
		GameObject[] pictures = new GameObject[5];
		// Pictures WeaponImage1 to WeaponImage5 show sprites gun1 to gun5 and start inactive.
		for (int i = 0; i < 5; i++) pictures[i] = Sprite("WeaponImage" + (i + 1), images, "gun" + (i + 1));
		shown.Weapon1 = pictures[0];
		shown.Weapon2 = pictures[1];
		shown.Weapon3 = pictures[2];
		shown.Weapon4 = pictures[3];
		shown.Weapon5 = pictures[4];
		// Unlike the other panels, weapon choice is created active.
		GameObject weapons = Obj("PanelWeaponChoise", ui);
		weapons.AddComponent<ActivateMesh>();
		GameObject[] items = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			items[i] = Button("WeaponItem" + (i + 1), weapons);
			items[i].AddComponent<SaveGame>();
			LoadWeaponInfo info = items[i].AddComponent<LoadWeaponInfo>();
			// Item i pairs ID i - 1 (zero-based) with gun i, its picture, and an inactive lock
			// sprite.
			info.ID = i;
			info.Lock = Sprite("WeaponItem" + (i + 1) + "Lock", items[i], "lock");
			WeaponAddGameController add = items[i].AddComponent<WeaponAddGameController>();
			add.Weapon = guns[i];
			add.PanelWeapon = weapons;
			add.ImageWeaponPanel = images;
			add.ImageWeapon = pictures[i];
		}
		ChoiseWeapon choise = Button("ChoiseWeapon", ui).AddComponent<ChoiseWeapon>();
		choise.PanelWeapon = weapons;
		choise.weapons = items;

		GameObject pausePanel = Obj("PanelPause", ui, false);
		pausePanel.AddComponent<ActivateMesh>();
		GameObject pause = Button("Pause", ui);
		pause.tag = "Pause";
		pause.AddComponent<PauseGame>().PanelPause = pausePanel;
		Button("Continue", pausePanel).AddComponent<ContunueGame>().PanelPause = pausePanel;
		GameObject shopPanel = Obj("PanelShop", ui, false);
		shopPanel.AddComponent<ActivateMesh>();
		// The pause panel gets a button named Shop and the shop panel one named CloseShop. Both
		// carry the same pair of panels.
		foreach (GameObject parent in new[] { pausePanel, shopPanel })
		{
			ShopOpen open = Button(parent == pausePanel ? "Shop" : "CloseShop", parent).AddComponent<ShopOpen>();
			open.PanelShop = shopPanel;
			open.PanelPause = pausePanel;
		}
		Shop(shopPanel, plugin);
		// The tutorial panel starts hidden. Its close button also holds the Pause button, and
		// Education holds the panel.
		GameObject tutorial = Obj("PanelEdu", ui, false);
		tutorial.AddComponent<ActivateMesh>();
		ClosePanelQuest close = Button("CloseTutorial", tutorial).AddComponent<ClosePanelQuest>();
		close.panel = tutorial;
		close.Pause = pause;
		education.PanelEdu = tutorial;
	}

	static void Leave(GameObject panel)
	{
		Button("Restart", panel).AddComponent<OnClickButton>().restart = true;
		// Menu loads scene position 2, the level list.
		Button("Menu", panel).AddComponent<OnClickButton>().levelLoad = 2;
	}

	static PriceForWeapon Price(GameObject go, int id)
	{
		PriceForWeapon price = go.AddComponent<PriceForWeapon>();
		price.ID = id;
		price.price = Prices[id];
		return price;
	}

	static AdMobPlugin AdMob()
	{
		GameObject go = Obj("AdMob");
		go.tag = "Admob";
		// Banner and interstitial are enabled, with a limit of 10 and a delay of 2 between
		// interstitials.
		AdMobPlugin plugin = go.AddComponent<AdMobPlugin>();
		plugin.enableBanner = true;
		plugin.enableInterstitial = true;
		plugin.interstitialsLimitation = 10;
		plugin.interstitialsDelayBetween = 2;
		return plugin;
	}

	/// <summary>
	/// A new object starts active, so SetActive(true) returns at once and only false changes
	/// anything. The parent is set before SetActive. The Transform parent setter keeps the world
	/// position, so a child created under a moved parent gets a matching negative local position.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject Button(string name, GameObject parent = null)
	{
		// The collider has the default size. The host's tap needs an enabled collider, and look
		// lists such objects when they also hold a script.
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static UILabel Label(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent, active).AddComponent<UILabel>();
	}

	/// <summary>
	/// Unlike Obj and Label, a sprite is inactive unless active is passed as true.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent, string sprite, bool active = false)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<UISprite>().spriteName = sprite;
		return go;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = Obj(name);
		Player.Prefab(go);
		return go;
	}

	/// <summary>The background cube that a panel puts behind itself; its collider stops a shot's ray.</summary>
	static GameObject Cube(string name, float size)
	{
		GameObject go = Prefab(name);
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return go;
	}

	static AudioClip Clip(string name)
	{
		// A clip is only its name; there is no audio data.
		return new AudioClip { name = name };
	}
}

/// <summary>An item of NGUI's popup list, as the host stands it in: a tap chooses it and tells the list.</summary>
public class PopupItem : MonoBehaviour
{
	void OnClick()
	{
		// The name passed is the item object's own name. The item must have a parent, or this
		// throws a NullReferenceException.
		transform.parent.gameObject.SendMessage("OnSelection", name);
	}
}
