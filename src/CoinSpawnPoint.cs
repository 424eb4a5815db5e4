/*
 * Holds at most one pooled coin for this point. A coin that is held but collected, and so only
 * inactive, is not respawned until CheckDespawn returns it.
 */
using UnityEngine;

public class CoinSpawnPoint : MonoBehaviour
{
	public string poolName = "Coin";
	GameObject spawned;

	public void CheckSpwan()
	{
		if (spawned)
			return;
		spawned = PoolManager.Spawn(poolName);
		spawned.transform.position = transform.position;
	}

	public void CheckDespawn()
	{
		if (spawned)
			PoolManager.Despawn(spawned);
		spawned = null;
	}
}
