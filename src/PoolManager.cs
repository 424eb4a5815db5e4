using UnityEngine;
using System.Collections.Generic;

// Copies are named after their pool, so Despawn finds the pool by the object's name.
public static class PoolManager
{
	static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static Dictionary<string, Stack<GameObject>> free = new Dictionary<string, Stack<GameObject>>();

	public static void RegisterPrefab(string name, GameObject prefab)
	{
		prefabs[name] = prefab;
	}

	public static GameObject Spawn(string name)
	{
		GameObject go = null;
		Stack<GameObject> pool;
		if (free.TryGetValue(name, out pool))
			while (!go && pool.Count > 0)
				go = pool.Pop();
		if (!go)
		{
			go = Object.Instantiate(prefabs[name]);
			go.name = name;
		}
		go.SetActive(true);
		return go;
	}

	public static void Despawn(GameObject go)
	{
		Stack<GameObject> pool;
		if (!free.TryGetValue(go.name, out pool))
			free[go.name] = pool = new Stack<GameObject>();
		go.SetActive(false);
		if (!pool.Contains(go))
			pool.Push(go);
	}
}
