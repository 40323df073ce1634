/*
 * Player front end that passes damage to the health script, stops camera look on death, and moves
 * the player to a target with a NavMeshAgent. The agent is switched on only for the move, then the
 * callback runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class PlayerManager : MonoBehaviour {

	public PlayerControlScript playerLook;
	public PlayerHealthScript playerHealth;	
	public PlayerHealthScript Health{ get { return playerHealth; }}

	NavMeshAgent agent;
	Transform self_t;

	// Use this for initialization
	void Start () {
		agent = 	GetComponent<NavMeshAgent>();
		self_t = 	transform;
	}
		
	public void setDamage(int damage)
	{
		playerHealth.TakeDamage(damage);
	}

	public void OnDeath()
	{
		playerLook.enabled = false;
	}

	public void OnComplete()
	{

	}

	public void OnStart()
	{

	}

	public void movePlayer(Transform target, System.Action cb)
	{
		StartCoroutine(moveRoutine(target, cb));
	}

	public void setPosition(Transform t)
	{
		self_t.position = t.position;
		self_t.eulerAngles = t.eulerAngles;
	}

	IEnumerator moveRoutine(Transform target, System.Action completeCallback)
	{
		agent.enabled = true;
		agent.SetDestination(target.position);
		// The loop ends once the distance, rounded to two decimals, is no more than the agent's
		// base offset. Each frame the agent is halted while the game is paused and resumed
		// otherwise.
		while(Methods.Round(Vector3.Distance(self_t.position, target.position), 2) > agent.baseOffset)
		{
			if(!GC.isGamePaused)
				agent.Resume();
			else
				agent.Stop();
			
			yield return null;
		}

		// The agent is switched off again so that setPosition and other direct transform changes
		// are not overridden by it, and the target's facing is then copied.
		agent.enabled = false;
		self_t.eulerAngles = target.eulerAngles;
		completeCallback();
	}
}
