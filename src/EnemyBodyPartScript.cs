using UnityEngine;

/// <summary>
/// A collider of an enemy that a bullet can hit (the body or the head).
/// </summary>
public class EnemyBodyPartScript : MonoBehaviour {

	public EnemyScript enemy;

	public void takHit (int damage)
	{
		enemy.takeDamage(damage);
	}
}
