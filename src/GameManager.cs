using UnityEngine;

/// <summary>
/// Joins the end of a level and the player's death to the panels of the gameplay scene.
/// </summary>
public class GameManager : MonoBehaviour {

	public LevelManager levelManager;
	public PlayerManager player;
	public LevelCompleteScript levelComplete;
	public LevelOverScript levelOver;

	void OnEnable ()
	{
		levelManager.OnLevelComplete += OnLevelComplete;
		player.Health.OnGameOver += OnGameOver;
	}

	void OnDisable ()
	{
		levelManager.OnLevelComplete -= OnLevelComplete;
		player.Health.OnGameOver -= OnGameOver;
	}

	void OnLevelComplete ()
	{
		PreferenceManager.PlayerCash += LevelManager.reward;
		levelComplete.show(true);
	}

	void OnGameOver ()
	{
		player.OnDeath();
		levelManager.OnGameOver();
		levelOver.show(true);
	}
}
