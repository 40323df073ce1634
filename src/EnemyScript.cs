using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections;

/// <summary>
/// A pooled enemy: walks to its target point, then shoots the player every fireRate seconds of game
/// time until it dies or the game is over.
/// </summary>
public class EnemyScript : MonoBehaviour {

	// Kills in the current level, shown by the HUD.
	public static int enemydie;
	public event Action<EnemyScript> OnDeathEvent;

	public int health = 100;
	public int damage = 1;
	public float fireRate = 2f;

	NavMeshAgent agent;
	int fullHealth;
	Vector3 target;
	bool isDead;
	bool isPaused;

	void Awake ()
	{
		agent = GetComponent<NavMeshAgent>();
		fullHealth = health;
	}

	// The pool activates the enemy on each spawn, so every spawn starts at full health.
	void OnEnable ()
	{
		health = fullHealth;
		isDead = false;
	}

	public void moveToTarget (Vector3 target)
	{
		this.target = target;
		agent.SetDestination(target);
		StartCoroutine(attackRoutine());
	}

	IEnumerator attackRoutine ()
	{
		while(transform.position != target)
			yield return null;

		PlayerManager player = FindObjectOfType<PlayerManager>();
		while(true)
		{
			yield return StartCoroutine(Methods.timerRoutine(fireRate));
			if(!isPaused)
				player.setDamage(damage);
		}
	}

	/// <summary>
	/// Dies once, at zero health: counts the kill, raises OnDeathEvent and goes back to the pool.
	/// </summary>
	public void takeDamage (int amount)
	{
		if(isDead)
			return;
		health -= amount;
		if(health <= 0)
		{
			isDead = true;
			enemydie++;
			if(OnDeathEvent != null)
				OnDeathEvent(this);
			ObjectPoolExtensions.Recycle(this);
		}
	}

	public void OnPause ()
	{
		isPaused = true;
		agent.Stop();
	}

	public void OnResume ()
	{
		isPaused = false;
		agent.Resume();
	}

	public void OnGameOver ()
	{
		agent.Stop();
		StopAllCoroutines();
	}
}
