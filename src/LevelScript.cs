using UnityEngine;

/// <summary>
/// One level prefab, "Levels/Level-N": its waves and reward, the player's spot, and the points where
/// its enemies spawn and where they stand.
/// </summary>
public class LevelScript : MonoBehaviour {

	public int totalWaves;
	public int enemiesPerWave;
	public int reward;
	public Transform playerPos;
	public Transform[] spawnPoints;
	public Transform[] targetPoints;

	int targetIndex;

	public Vector3 getSpawnPosition()
	{
		return spawnPoints[Random.Range(0, spawnPoints.Length)].position;
	}

	/// <summary>
	/// Hands the target points out one after another, so each enemy of a wave takes its own spot.
	/// </summary>
	public Vector3 getTargetPosition()
	{
		Vector3 target = targetPoints[targetIndex % targetPoints.Length].position;
		targetIndex++;
		return target;
	}

	public void resetTargetList()
	{
		targetIndex = 0;
	}
}
