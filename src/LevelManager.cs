/*
 * Runs a level. It loads a LevelScript prefab by GC.CURRENT_LEVEL, places or walks the player to
 * it, then spawns pooled enemies in waves. A new wave starts when the last enemy of the current
 * one dies, and OnLevelComplete is raised once the wave count runs out. GC.selectedMode sets the
 * HUD in Start, the wave count in startLevel, the wave size in spawnWave and the countdown in
 * Update. The Next event from LevelCompleteScript bumps the level and loads the next prefab in
 * place of the old one.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;

public class LevelManager : MonoBehaviour {
	public event Action OnLevelComplete;

	public GameObject TotalEnemiesbar;

	public AudioSource footsteps;
	public Text TotalEnemies;
	public Text KillCount;
	public Text timer;
	public GameObject timee;
	public HudScript hud;
	public LevelCompleteScript levelComplete;
	public PlayerManager player;
	
	public EnemyScript enemyPrefab;
	private LevelScript		currentLevel;
	private int				levelWaves;
	public static int reward;
	
	private int		levelEnemies;

	public float TimeAttack;
	private float time;

	public PlayerHealthScript playerhealthscript;
		int waves,enemyperwave,total;

	void Start () {

		// enemydie is a static kill counter, cleared here so each play starts at zero.
		EnemyScript.enemydie = 0;
		// The old scene's last Update can stop time again after Retry, so play starts it here.
		Time.timeScale = 1;

		time = 0;
		loadLevel ();
		createPools ();

	if (GC.selectedMode == GC.GameMode.Timed ) {
			TotalEnemiesbar.SetActive (false);
		timer.gameObject.SetActive(true);
		timee.SetActive (true);
			playerhealthscript = GameObject.Find ("Player").GetComponent<PlayerHealthScript> ();		
	} else if (GC.selectedMode == GC.GameMode.Survival ) {
		TotalEnemiesbar.SetActive (false);
			timee.SetActive (false);
		timer.gameObject.SetActive(false);
		} else if (GC.selectedMode == GC.GameMode.Classic) {
		TotalEnemiesbar.SetActive (true);
			timee.SetActive (false);
			timer.gameObject.SetActive(false);

		}
		}


void Update(){
		
		

	if (GC.selectedMode == GC.GameMode.Timed) {
			
		TimeAttack -= Time.deltaTime; 
			
				// For example, TimeAttack 75.5 gives minutes 1, seconds 15 and fraction 50, shown
				// as 01 : 15 : 50.
				float minutes = Mathf.Floor (TimeAttack / 60);
				float seconds = Mathf.Floor (TimeAttack % 60);
				float fraction = (TimeAttack * 100) % 100;
		
			timer.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
			if (TimeAttack <= 0) {
					// With timeScale 0, Time.deltaTime is 0, so TimeAttack stops falling and this
					// branch runs again on each later frame.
					Time.timeScale = 0;
			
				  playerhealthscript.TakeDamage(100);
					}	
				}
	
		
	

		KillCount.text = "" + EnemyScript.enemydie;

			}// Update


	void OnEnable() {
		levelComplete.OnNext+=OnNextClicked;
	}
	
	void OnDisable() {
		levelComplete.OnNext-=OnNextClicked;
	}
	
	private void createPools() {	
		// The pool is sized by the first loaded level's enemiesPerWave, while Survival waves spawn
		// 5 each.
		ObjectPoolExtensions.CreatePool<EnemyScript>(enemyPrefab, currentLevel.enemiesPerWave);
	}

	/// <summary>
	/// Timed and Survival override the level's wave count with a large number so spawnWave keeps
	/// going; Classic keeps totalWaves from the prefab.
	/// </summary>
	public void startLevel(){
		if (GC.selectedMode == GC.GameMode.Classic) {
			spawnWave ();
		} else if (GC.selectedMode == GC.GameMode.Timed) {
			levelWaves = 999;
			spawnWave (); 
		} else if (GC.selectedMode == GC.GameMode.Survival) {
			levelWaves = 9999; 
			spawnWave ();
		} //endif

	}

	private void spawnWave() {
		// For example, a Classic level with totalWaves 3 spawns three waves, and the call after
		// the third wave's last death raises OnLevelComplete.
		if(levelWaves == 0) {
			if(OnLevelComplete != null) {
				OnLevelComplete();
			}
			return;
		}


		levelWaves--;
		currentLevel.resetTargetList ();


		if (GC.selectedMode == GC.GameMode.Survival) {
			
			levelEnemies = 5;
		} else {
			
			levelEnemies = currentLevel.enemiesPerWave;
			
		}
	
		for (int i = 0; i <levelEnemies; i++) {
			EnemyScript enemy =ObjectPoolExtensions.Spawn<EnemyScript>(enemyPrefab, currentLevel.getSpawnPosition());
			enemy.moveToTarget(currentLevel.getTargetPosition());
			// Pooled enemies are reused, so OnEnemyDeath unsubscribes each one to keep a respawned
			// enemy from reporting its death twice.
			enemy.OnDeathEvent+=OnEnemyDeath;
		}
		
	}
	private void OnEnemyDeath(EnemyScript enemy) {
		enemy.OnDeathEvent-=OnEnemyDeath;
		levelEnemies--;
		// A wave ends only when every enemy spawned for it has died, and that last death starts
		// the next wave.
		if(levelEnemies == 0) {
			spawnWave();
		}
	}


	public void OnPause() {
		GameObject[] lst = GameObject.FindGameObjectsWithTag("enemies");
		for (int i = 0; i < lst.Length; i++) {
			lst[i].GetComponent<EnemyScript>().OnPause();
		}
	}
	
	public void OnResume() {
		GameObject[] lst = GameObject.FindGameObjectsWithTag("enemies");
		for (int i = 0; i < lst.Length; i++) {
			lst[i].GetComponent<EnemyScript>().OnResume();
		}
	}

	public void OnGameOver() {
		GameObject[] lst = GameObject.FindGameObjectsWithTag("enemies");
		for (int i = 0; i < lst.Length; i++) {
			lst[i].GetComponent<EnemyScript>().OnGameOver();
		}
	}


	private void loadLevel() {
		
		// currentLevel is null only on the first load; later loads come from OnNextClicked and
		// replace the old prefab.
		if (currentLevel != null) {
		
			// Past level 27 the last level is replayed, and the player is placed directly instead
			// of walked.
			if(GC.CURRENT_LEVEL>27)
			{
				GC.CURRENT_LEVEL=27;
				Destroy (currentLevel.gameObject);
				loadFromResources ();
				player.setPosition (currentLevel.playerPos);
				// Invoke finds startLevel by its name, so renaming that method breaks this delay.
				Invoke ("startLevel", 1f);
				
			}
			else
			{
				
				Destroy (currentLevel.gameObject);
				loadFromResources ();
				OnPlayerMovementStart();
				player.movePlayer (currentLevel.playerPos, OnplayerMovementComplete);
				
			}
			
		} else {
			loadFromResources ();
			player.setPosition (currentLevel.playerPos);
			Invoke ("startLevel", 1f);

		}

		
	}
	
	private void OnNextClicked() {
		GC.CURRENT_LEVEL++;	
		loadLevel ();
	}

	private void OnPlayerMovementStart() {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound (footsteps);
		hud.setHudActive(false);
	}

	private void OnplayerMovementComplete() {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().stopySound (footsteps);
		hud.setHudActive (true);
		Invoke ("startLevel", 1f);
	}
	
	private void loadFromResources() {

		
		// Loads Levels/Level-N for N = GC.CURRENT_LEVEL and parents it under this manager.
		currentLevel = Instantiate(Resources.Load("Levels/Level-" + GC.CURRENT_LEVEL, typeof(LevelScript))) as LevelScript;
		currentLevel.transform.parent=transform;
		levelWaves = currentLevel.totalWaves;

		reward = currentLevel.reward;
		waves=currentLevel.totalWaves;
		enemyperwave=currentLevel.enemiesPerWave;

		// For example, 3 waves of 4 enemies show 12. Timed and Survival later change the wave
		// count, but Start hides this bar for them.
		total = waves * enemyperwave;

		TotalEnemies.text = "" + total;
	}


}
