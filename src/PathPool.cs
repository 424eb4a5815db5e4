using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

// A module is free while it is not on the path; despawned modules stay under the path until placed again.
public class PathPool : MonoBehaviour
{
	PathModule[] modules;

	void Awake()
	{
		modules = GetComponentsInChildren<PathModule>(true);
	}

	public PathModule SpawnRankedModule(ModuleRanks rank)
	{
		return Pick(m => m.moduleRank == rank) ?? SpawnModule();
	}

	public PathModule SpawnModule()
	{
		return Pick(m => true);
	}

	public void DespawnModule(PathModule module)
	{
		module.SetToStartPosition();
	}

	PathModule Pick(Predicate<PathModule> fits)
	{
		List<PathModule> found = new List<PathModule>();
		foreach (PathModule m in modules)
			if (!m.isOnPath && fits(m))
				found.Add(m);
		return found.Count > 0 ? found[Random.Range(0, found.Count)] : null;
	}
}
