/*
 * Runs one shooting level. Start loads the chosen weapon's stats, sets up the quest counters and
 * labels, and starts the SpawnWaves coroutine. Each mouse press casts a ray onto the boundary
 * plane, spends a bullet and sends Damage to every Duck- or Kill-tagged collider within the weapon
 * radius. AddScore adds a duck's reward and updates the counters, and summingUp turns the goals
 * met so far into stars. CountingTime lowers the clock once a second, and Result (win) or GameOver
 * (loss) freezes the remaining ducks and opens the stats or game-over panel.
 */
using System;
using UnityEngine;
using System.Collections;
using System.IO;

public class GameController : MonoBehaviour
{	
		/*-------------------*/
	// Формирование статистики
		/*---------------*/
		public int IDLevel;
		/// <summary>
		/// Static, so the values are shared across instances and other scripts can read them
		/// without a reference. ChoiseWeapon sets them from the weapon's Info, and Recharge refills
		/// bullet to bulletMax.
		/// </summary>
		public static int bulletMax;
		public static int bullet;
		public GameObject defaultWeapon;
		/// <summary>
		/// ID from the weapon's PriceForWeapon component; Shoot uses it to pick the spread range.
		/// </summary>
		int ChoiseID;
		/// <summary>
		/// Radius of the sphere around the shot point in which every duck collider is hit.
		/// </summary>
		float radius;
		public UISlider TimeSlider;
		public UISprite TimeSprite;
		public UISlider ScoreSlider;
			// Spawn ducks
				public GameObject[] SpawnPoints;
				public GameObject PanelStats;
				public GameObject PanelGameOver;
				public GameObject GameOverTime;
				public GameObject GameOverDuck;
				public GameObject ButtonNext;
				public GameObject SpriteLock;
		// level 001 values

				public GameObject[] Duck;
				/// <summary>
				/// startWait is the delay before the first wave, and waveWait is the pause after
				/// each wave.
				/// </summary>
				public float startWait;
				public float waveWait;
				/// <summary>
				/// Delay between two ducks of one wave; each wave shortens it by deltaSpawn.
				/// </summary>
				public float spawnWait;				
				public int DuckCountWave;
				public float deltaSpawn;
				/// <summary>
				/// Added to the Mover speed of every live Duck-tagged object after each wave.
				/// </summary>
				public float deltaSpeed;
				// Stats Quests
				GameObject trail; 
				float damage;
				/// <summary>
				/// Sum of rewards; ScoreSlider shows Score / ScoreMax.
				/// </summary>
				public float Score;
				public float ScoreBird01;
				public float ScoreBird02;
				public float ScoreBird03;
				public GameObject[] StarsSt;
				public GameObject StarQuest;
				public GameObject StarScore;
				public GameObject StarTime;	
		// Time
				public float ScoreMax;
				/// <summary>
				/// Starting value of CurrentTime, which CountingTime lowers by 1 per tick.
				/// </summary>
				public float timer;
				float CurrentTime;	
				/// <summary>
				/// Stars ends at 0 to 3, set in summingUp. Result treats more than 0 as a win.
				/// </summary>
				public int Stars;
				/// <summary>
				/// 0/1 flags: doneQuest for all kill targets reached, doneScore for the score
				/// slider full.
				/// </summary>
				public int doneQuest;
				public int doneScore;
				
				/// <summary>
				/// Kill targets. 0 means there is no such goal, and a 0 target counts as met in
				/// summingUp.
				/// </summary>
				public int CountMaxAll;
				public int Bird01CountMax;
				public int Bird02CountMax;
				public int Bird03CountMax;
				public int Bird04CountMax;
				int CountCurrent;
				int Bird01CurrentCount;
				int Bird02CurrentCount;
				int Bird03CurrentCount;
				public GameObject BirdAllQuest;
				public GameObject Bird01Quest;
				public GameObject Bird02Quest;
				public GameObject Bird03Quest;
				
				public UILabel BirdAll;
				public UILabel Bird01;
				public UILabel Bird02;
				public UILabel Bird03;
		
				public GameObject CountAllStats;
				public GameObject CountBird01Stats;
				public GameObject CountBird02Stats;
				public GameObject CountBird03Stats;
		
				public UILabel AllStatsLabel;
				public UILabel Bird01StatsLabel;
				public UILabel Bird02StatsLabel;
				public UILabel Bird03StatsLabel;
				public UISlider ProgressTimeStat;
				public UISlider ProgressScoreStat;
		
		// Time
				public GameObject resultLevel;
	

	
		/*-------------------*/
	// Progress bars
		/*---------------*/
	
				public GameObject ForegroundAnim;	
				/// <summary>
				/// Makes sure the low-time alpha tween is switched on only once.
				/// </summary>
				bool isAnim;
				/// <summary>
				/// Set as soon as Result or GameOver starts. It stops the clock and summingUp, and
				/// it keeps Result from running twice.
				/// </summary>
				bool isOpenStats;
		/*---------------*/
	
		// Weapon
				public GameObject Weapon1;
				public GameObject Weapon2;
				public GameObject Weapon3;
				public GameObject Weapon4;
				public GameObject Weapon5;
	
				/*-------------------*/
	// Shot
		/*----------------*/
				GameObject curWeapon;
				AudioClip curshot;
	public AudioClip emptyShot;
	/// <summary>
	/// Set to 1 in Result when the level ends with at least one star.
	/// </summary>
	public int isDone;
	/// <summary>
	/// Read through GetGameOver; Result sets it true on both the win and the loss path.
	/// </summary>
	private bool gameOver;
	
	void Start ()
	{
		gameOver = false;
		TimeSprite = ForegroundAnim.GetComponent<UISprite> ();
		isDone = 0;
				isOpenStats = false;
				gameObject.GetComponent<SaveGame>().Load();
		// CurrentWeapon 0–4 selects Weapon1–Weapon5.
		switch (StartGame.dataLevels.CurrentWeapon)
		   {
		            case 0 :
				curWeapon = Weapon1.gameObject;
				break;
						case 1 :
				curWeapon = Weapon2.gameObject;
				break;
						case 2 :
				curWeapon = Weapon3.gameObject;
				break;
						case 3 :
				curWeapon = Weapon4.gameObject;
				break;	
						case 4 :
				curWeapon = Weapon5.gameObject;
				break;
					  }
				ChoiseWeapon (curWeapon);
				// Fills the magazine to the bulletMax that ChoiseWeapon just set, so the level
				// starts fully loaded.
				Recharge ();
				ButtonNext.collider.enabled = true;
				NGUITools.SetActive(SpriteLock, false);
				
				NGUITools.SetActive (CountAllStats, false);
				NGUITools.SetActive (CountBird01Stats, false);
				NGUITools.SetActive (CountBird02Stats, false);
				NGUITools.SetActive (CountBird03Stats, false);
				
				// Spawn points are collected by tag once; SpawnWaves picks among them at random.
				SpawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");

	 		   
			    NGUITools.SetActive (BirdAllQuest, false);
				NGUITools.SetActive (Bird01Quest, false);
				NGUITools.SetActive (Bird02Quest, false);
				NGUITools.SetActive (Bird03Quest, false);

				doneQuest = 0;
				doneScore = 0;
				
				// With an overall kill target, only the overall quest line shows. The per-bird
				// lines appear only when CountMaxAll is 0.
				if (CountMaxAll > 0)
					NGUITools.SetActive (BirdAllQuest, true);
				else {
					if (Bird01CountMax > 0)
						NGUITools.SetActive (Bird01Quest, true);
					if (Bird02CountMax > 0)
						NGUITools.SetActive (Bird02Quest, true);
					if (Bird03CountMax > 0)
						NGUITools.SetActive (Bird03Quest, true);
					}
				Bird01CurrentCount = 0;
				Bird02CurrentCount = 0;
				Bird03CurrentCount = 0;
				// Labels read "current/max", for example "0/10" at the start.
				if (CountMaxAll > 0)
					BirdAll.text = CountCurrent.ToString () + "/" + CountMaxAll.ToString ();
				if (Bird01CountMax > 0)
					Bird01.text = Bird01CurrentCount.ToString () + "/" + Bird01CountMax.ToString ();
				if (Bird02CountMax > 0)
					Bird02.text = Bird02CurrentCount.ToString () + "/" + Bird02CountMax.ToString ();
				if (Bird03CountMax > 0)
					Bird03.text = Bird03CurrentCount.ToString () + "/" + Bird03CountMax.ToString ();
		 
				ScoreSlider.value = 0;
		 
				NGUITools.SetActive (PanelStats, false);
				
				CountCurrent = 0;
				Score = 0;
				ScoreBird01 = 0;
				ScoreBird02 = 0;
				ScoreBird03 = 0;
		 
				// The clock starts from the full timer.
				CurrentTime = timer;
				Stars = 0;
		 
				// Started by name so that Result and GameOver can stop it with
				// StopCoroutine("SpawnWaves").
				StartCoroutine ("SpawnWaves");
		}
	
		/*-------------------*/
	// Выстрел. Завязан на on touchPad
	// В Input.GetMouseButtonDown стоит 0 - это значение означает чтобы
	// Голод к кнопку обозначенную как левую. 
		/*-------------------*/
void Update ()
	{
			// Schedules CountingTime one second ahead unless a call is already pending, so the
			// clock ticks at most once a second while time remains. Invoke uses scaled time, so
			// the clock also stops while timeScale is 0.
			if (!IsInvoking ("CountingTime") && CurrentTime > 0) 
		{
			Invoke ("CountingTime", 1);
				}
		
			if (Input.GetMouseButtonDown(0)) 
		{
			Shoot ();
				}
		}

	void Shoot ()
	{
			// The audio volume follows the sound setting on every shot.
			if (StartGame.dataLevels.sound == 0) {
						audio.volume = 0;				
				} else {
						audio.volume = 1;				
				}
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				// A shot counts only when the first thing the ray hits within 60 units is tagged
				// "boundery". Otherwise no bullet is spent and no sound plays.
				if (Physics.Raycast (ray, out hit, 60) && hit.transform.tag == "boundery") 
		{
						// With no bullets, the empty-shot clip plays instead. Only Recharge
						// refills the magazine, and Recharge is called from Start and
						// ChoiseWeapon.
						if (bullet > 0) {
								bullet--;
								audio.clip = curshot;
								audio.Play ();
								// Spread per weapon: GunResult moves the point along one random
								// axis by an amount from [down, up]; for example, case 4 moves it
								// by 0 to 0.5. An ID with no case keeps the exact point.
								switch (ChoiseID) {
								case 0 :
										hit.point = GunResult (hit.point, 1f, 1.5f);
										break;
								case 2 :
										hit.point = GunResult (hit.point, 0.7f, 1.2f);
										break;
								case 3 :
										hit.point = GunResult (hit.point, 0.5f, 1f);
										break;
								case 4 :
										hit.point = GunResult (hit.point, 0f, 0.5f);
										break;
								}
								// The trail appears at the hit x and y with z fixed at -6, and
								// DestroyTrail removes it half a second later.
								Vector3 here = new Vector3 (hit.point.x, hit.point.y, -6);
								GameObject shotTrail = Instantiate (trail, here, Quaternion.identity)as GameObject;
								StartCoroutine ("DestroyTrail", shotTrail);
								// Every collider inside the radius is hit, so one shot can damage
								// several ducks, and each one receives the full damage value.
								Collider[] colliders = Physics.OverlapSphere (hit.point, radius);
								foreach (Collider col in colliders) {
										if (col.tag == "Duck") {
											gameObject.GetComponent<SaveGame> ().Load ();
											if (StartGame.dataLevels.vibro == 1)
													Handheld.Vibrate ();
													col.gameObject.SendMessage ("Damage", damage);
												}
										if (col.tag == "Kill") {
											gameObject.GetComponent<SaveGame> ().Load ();
											if (StartGame.dataLevels.vibro == 1)
													Handheld.Vibrate ();
													col.gameObject.SendMessage ("Damage", damage);
												}
										}
								} else {
										audio.clip = emptyShot;
										audio.Play ();
					
								}
						}
		}

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so choise is 1, 2 or 3 and exactly one axis
	/// gets an offset from the inclusive float range [down, up]. For example, (2, 3, 0) with choise
	/// 2 and offset 0.8 gives (2, 3.8, 0).
	/// </summary>
	Vector3	GunResult(Vector3 point, float down, float up)
	{
		
		float X = 0f, Y = 0f, Z = 0f;
		int choise = UnityEngine.Random.Range (1, 4);
		switch (choise) {
			case 1: X = UnityEngine.Random.Range (down, up); break;
			case 2: Y = UnityEngine.Random.Range (down, up); break;
			case 3: Z = UnityEngine.Random.Range (down, up); break;

				}
		point = new Vector3 (point.x + X, point.y + Y, point.z + Z);
		
	return point;
		
		}

		/*-------------------*/
	// Выбор оружия
		/*--------------------*/
	void ChoiseWeapon (GameObject Weapon)
	{
				// Copies the weapon's Info stats into the fields that Shoot reads.
				Info inf = Weapon.GetComponent<Info> ();
				radius = inf.radius;
				damage = inf.damage;
				bulletMax = inf.bulletMax; 
				bullet = inf.bullet;
				trail = inf.trail.gameObject;
				ChoiseID = Weapon.GetComponent<PriceForWeapon> ().ID;
				curshot = inf.shotAudio;
				// A weapon whose Info starts with 0 bullets is filled to bulletMax at once.
				if (bullet == 0)
						Recharge ();
		}
		
		/*-------------------*/
	// Ждите корутины
		/*--------------*/
	IEnumerator DestroyTrail (GameObject shotTrail)
	{
		
				yield return new WaitForSeconds (0.5f);
				Destroy (shotTrail);
		}

	/// <summary>
	/// Runs until stopped. After startWait, each wave spawns DuckCountWave random duck prefabs at
	/// random spawn points, spawnWait apart, and each duck keeps its prefab's z. After waveWait the
	/// loop starts the next wave.
	/// </summary>
	IEnumerator SpawnWaves ()
	{

		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i = 0; i < DuckCountWave; i++) {
				GameObject SpawnPoint = SpawnPoints [UnityEngine.Random.Range (0, SpawnPoints.Length)];
				
				GameObject duckcurr = Duck [UnityEngine.Random.Range (0, Duck.Length)];
			
				Vector3	spawnPosition = new Vector3 (SpawnPoint.transform.position.x, 
		                                                        SpawnPoint.transform.position.y, duckcurr.transform.position.z);
				
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (duckcurr, spawnPosition, spawnRotation);
				yield return new WaitForSeconds (spawnWait);
			
						}	
			
			yield return new WaitForSeconds (waveWait);
					
			// For example, spawnWait 2 with deltaSpawn 0.25 gives 1.75 s gaps in the second wave
			// and 1.5 s in the third.
			spawnWait = spawnWait - deltaSpawn;
			
			// Only ducks that are alive now speed up; later spawns start again at their prefab's
			// speed.
			GameObject[] ducks = GameObject.FindGameObjectsWithTag ("Duck");
			foreach (GameObject col in ducks) {
				col.GetComponent<Mover> ().speed = col.GetComponent<Mover> ().speed + deltaSpeed;
						}
						
						}
		
		}
		
		/*-------------------*/
	// Начисление очков за сбитую утку
		/*--------------------*/
	public void AddScore (GameObject duck)
	{
				// For example, reward 10 with ScoreMax 100 moves the slider to 0.1. doneScore is
				// set when the slider value equals 1.
				Health healthDuck = duck.GetComponent<Health> ();
		
				Score = Score + healthDuck.reward;
				ScoreSlider.value = Score / ScoreMax;
				if (ScoreSlider.value == 1)
						doneScore = 1;
				StartCoroutine ("PlayAnim");
				
				// Each counter stops at its target, while Score keeps growing. For example, with
				// CountMaxAll 5 a sixth duck still shows "5/5".
				if (CountCurrent < CountMaxAll)
						CountCurrent++;
				BirdAll.text = CountCurrent.ToString () + "/" + CountMaxAll.ToString ();
				// Health IDs 1–3 feed the per-bird counters and scores; any other ID counts only
				// toward the overall count and Score.
				if (healthDuck.ID == 1) {
						if (Bird01CurrentCount < Bird01CountMax)
								Bird01CurrentCount++;
						ScoreBird01 = ScoreBird01 + healthDuck.reward;
						Bird01.text = Bird01CurrentCount.ToString () + "/" + Bird01CountMax.ToString ();
				}
				if (healthDuck.ID == 2) {
						if (Bird02CurrentCount < Bird02CountMax)
								Bird02CurrentCount++;
						ScoreBird02 = ScoreBird02 + healthDuck.reward;
						Bird02.text = Bird02CurrentCount.ToString () + "/" + Bird02CountMax.ToString ();

				}
				if (healthDuck.ID == 3) {
						if (Bird03CurrentCount < Bird03CountMax)
								Bird03CurrentCount++;
						
						ScoreBird03 = ScoreBird03 + healthDuck.reward;
						Bird03.text = Bird03CurrentCount.ToString () + "/" + Bird03CountMax.ToString ();
				}

				// Checks again whether the kill and score goals are now met.
				StartCoroutine ("summingUp");
		
		
		}
	
	/// <summary>
	/// One second after a score, the score slider pops with its TweenScale.
	/// </summary>
	IEnumerator PlayAnim()
	{
		yield return new WaitForSeconds(1);
		ScoreSlider.GetComponent<TweenScale> ().Reset ();
		ScoreSlider.GetComponent<TweenScale> ().PlayForward ();
		}
		
	
		/*-------------------*/
		// Перезарядка.
		/*--------------------*/
	void Recharge ()
	{
				bullet = bulletMax;
		} 
		
		/*-------------------*/
		// Завершение раунда. Выявление резуьтата. Идём дальше или заново. 
		/*--------------------*/
	
	IEnumerator Result ()
	{
		// isOpenStats is set first, so later calls from CountingTime or summingUp do nothing.
		if (!isOpenStats) {
			
			isOpenStats= true;			
		
		
		StopCoroutine ("SpawnWaves");
		
		GameObject[] duck	=	GameObject.FindGameObjectsWithTag ("Duck");
		GameObject[] kill	=	GameObject.FindGameObjectsWithTag ("Kill");
		// Remaining ducks lose their collider, movement and animation, so they can no longer be
		// shot or move.
		foreach (GameObject col in duck) {
			col.collider.enabled=false;
			col.GetComponent<Mover>().enabled=false;
			col.GetComponent<tk2dSpriteAnimator>().enabled=false;
		}
		foreach (GameObject col in kill) {
			col.collider.enabled=false;
			col.GetComponent<Mover>().enabled=false;
			col.GetComponent<tk2dSpriteAnimator>().enabled=false;
		}
		// With at least one star the level is a win. With none, GameOver runs with reason 2 (time)
		// and Result stops here.
		if (Stars > 0) {
			resultLevel.GetComponent<UILabel> ().text = "W i n!";
			SetGameOver (true);
		}
		if (Stars < 1) {
			StartCoroutine("GameOver",2);
			SetGameOver (true);
		}else{
		NGUITools.SetActive (resultLevel, true);
		resultLevel.GetComponent<TweenScale>().enabled=true;
		// Waits four seconds of scaled time for the result label's tween before saving and opening
		// the stats.
		yield return new WaitForSeconds (4);
			if (Stars >= 1) isDone = 1;
			gameObject.GetComponent<SaveGame>().Load();
			gameObject.GetComponent<SaveGame>().Save();
			// Level entries are indexed from IDLevel - 1, so levels count from 1. If the saved
			// entry still has no stars, the Next button stays locked.
			if(StartGame.dataLevels.Levels[IDLevel-1].Stars == 0)
			{
				
				ButtonNext.collider.enabled = false;
				NGUITools.SetActive(SpriteLock, true);
				
			}
			NGUITools.SetActive (PanelStats, true);
		
				
				if (CountMaxAll > 0) {
						AllStatsLabel.text = " "+CountCurrent + "/" + CountMaxAll;
						NGUITools.SetActive (CountAllStats, true);
				}
				if (Bird01CountMax > 0) {
						Bird01StatsLabel.text = " "+Bird01CurrentCount + "/" + Bird01CountMax;
						NGUITools.SetActive (CountBird01Stats, true);
				}
				if (Bird02CountMax > 0) {
						Bird02StatsLabel.text = " "+Bird02CurrentCount + "/" + Bird02CountMax;
						NGUITools.SetActive (CountBird02Stats, true);
				}
				if (Bird03CountMax > 0) {
						Bird03StatsLabel.text = Bird03CurrentCount.ToString () + "/" + Bird03CountMax.ToString ();
						NGUITools.SetActive (CountBird03Stats, true);
				}
				// The stats panel copies the final time and score bars, including the time bar's
				// current foreground.
				ProgressTimeStat.value = TimeSlider.value;
				ProgressTimeStat.foreground = TimeSlider.foreground;
				ProgressScoreStat.value = ScoreSlider.value;
				// The first star is for the kill quest, the second for the full score bar, and the
				// third for Stars of 3.
				if (doneQuest == 1)
						NGUITools.SetActive (StarsSt [0], true);
				if (doneScore == 1)
						NGUITools.SetActive (StarsSt [1], true);
				if (Stars >= 3)
						NGUITools.SetActive (StarsSt [2], true);		
				
			}
		}
	}
		
	/// <summary>
	/// Loss path. Like Result, it stops spawning and freezes the ducks, then shows "Game Over".
	/// After four seconds it opens the game-over panel with the reason: 1 shows GameOverDuck, 2
	/// shows GameOverTime, and any other value shows neither.
	/// </summary>
	public IEnumerator GameOver(int number)
	{
		isOpenStats = true;
				StopCoroutine ("SpawnWaves");
		
		GameObject[] kill	=	GameObject.FindGameObjectsWithTag ("Kill");
		GameObject[] duck	=	GameObject.FindGameObjectsWithTag ("Duck");
		foreach (GameObject col in duck) {
			col.collider.enabled=false;
			col.GetComponent<Mover>().enabled=false;
			col.GetComponent<tk2dSpriteAnimator>().enabled=false;
		}
		foreach (GameObject col in kill) {
			col.collider.enabled=false;
			col.GetComponent<Mover>().enabled=false;
			col.GetComponent<tk2dSpriteAnimator>().enabled=false;
		}
				          resultLevel.GetComponent<UILabel> ().text = "G a m e O v e r!";
						 
						  NGUITools.SetActive (resultLevel, true);
		                  resultLevel.GetComponent<TweenScale>().enabled=true;
		    yield return new WaitForSeconds (4);
		          NGUITools.SetActive (PanelGameOver, true);
		if(number == 1){
		NGUITools.SetActive (GameOverDuck, true);
						}else if(number == 2){
		NGUITools.SetActive (GameOverTime, true);
		}
				
		}
	
	
	/// <summary>
	/// Result sets the flag true on both outcomes through SetGameOver.
	/// </summary>
	public bool GetGameOver()
	{
		return gameOver;
	}
	
	public void SetGameOver(bool gameOver)
	{ 
		this.gameOver = gameOver;
		
	}
	
		/*-------------------*/
	// Вычисление результата игры, составление статистики
		/*--------------------*/
	IEnumerator summingUp ()
	{
		// Trace: the quest alone, or the score alone, gives 1 star. Once both are met, Stars
		// passes through 2 and ends at 3, StarTime shows, and Result starts one second later. For
		// example, a level with only CountMaxAll 5 meets the quest at the fifth kill, because its
		// per-bird targets of 0 pass at once.
		if (!isOpenStats) {
			if (CountCurrent >= CountMaxAll && Bird01CurrentCount >= Bird01CountMax 
		    && Bird02CurrentCount >= Bird02CountMax && Bird03CurrentCount >= Bird03CountMax)
					{
						doneQuest = 1;
						NGUITools.SetActive (StarQuest, true);
						if (doneScore == 1)
								Stars = 2;
						else
								Stars = 1;
					}
		
			if (ScoreSlider.value == 1) {
				doneScore = 1;
				NGUITools.SetActive (StarScore, true);
				if (doneQuest == 1 || doneScore == 1)
					Stars = 1;
				if (doneQuest == 1 && doneScore == 1)
					Stars = 2;

					if (doneQuest == 1 && doneScore == 1) {
									Stars = 3;
						            NGUITools.SetActive (StarTime, true);
									yield return new WaitForSeconds(1);
									StartCoroutine ("Result");
									}	
								}
		}
		}
	
	void CountingTime()
	{
		if (!isOpenStats) {
			// CurrentTime is a float and drops by 1 per tick; with timer 60, the first tick leaves
			// 59.
			CurrentTime--;
			// For example, with timer 60 and 45 seconds left, timeLeft is 0.75. That shows sprite
			// "progr-45" and does not start the fade yet.
			float timeLeft = CurrentTime / timer;
			TimeSlider.value = timeLeft;
			// StartCoroutine runs summingUp up to its first yield at once, so Stars is already set
			// when Result reads it. With no goal met, Stars stays 0 and Result takes the loss
			// path.
			if (CurrentTime <= 0) {
				StartCoroutine ("summingUp");
				StartCoroutine ("Result");
			}
			// Later checks overwrite earlier ones: above 0.6 gives progr-45, above 0.3 gives
			// progr-46, and anything else gives progr-48. For example, 0.4 gives progr-46, and 0
			// gives progr-48.
			if (timeLeft > 0) {
				TimeSprite.spriteName = "progr-48";
			}
			
			if (timeLeft > 0.3) {
				TimeSprite.spriteName = "progr-46";
			}
			if (timeLeft > 0.6) {
				TimeSprite.spriteName = "progr-45";
			}

			// At half the time or less, the foreground's TweenAlpha is switched on once.
			if (timeLeft <= 0.5) {
				if (!isAnim)
					ForegroundAnim.GetComponent<TweenAlpha> ().enabled = true;
				isAnim = true;
			}
		}
	}
	}
