/*
 * Holds at most one pooled enemy for this point, like CoinSpawnPoint, and calls TryReset on each
 * one it spawns, so a reused enemy starts alive and unfrozen.
 */
using UnityEngine;

public class EnemySpawnPoint : MonoBehaviour
{
	public string poolName = "Enemy";
	GameObject spawned;

	public void CheckSpwan()
	{
		if (spawned)
			return;
		spawned = PoolManager.Spawn(poolName);
		spawned.transform.position = transform.position;
		spawned.GetComponent<Enemy>().TryReset();
	}

	public void CheckDespawn()
	{
		if (spawned)
			PoolManager.Despawn(spawned);
		spawned = null;
	}
}
