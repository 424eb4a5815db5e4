/*
 * Keeps a short window of pooled path modules ahead of the player and tracks which module the
 * player is in. Slot 0 holds the first child and is never despawned. InitPath fills slots 1 and 2,
 * and each OnPathTrigger notification either fills slot 3 or shifts the window forward. Queued
 * power-ups are attached to new modules one at a time, in the order they were added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePath : MonoBehaviour {

	public ModuleRanks[] startingRanks;
	
	private int startingRanksIndex;
	public PathPool modulePiecesPool;
	public PathModule[] currentPath;
	public PathModule currentModule;
	public float moduleMaxOffset;
	public float moduleMinOffset;
	private Transform playerTransform;
	private Queue powerUpsQueue;

	void OnEnable()
	{
		NotificationCenter.defaultCenter.addListener(OnPathTrigger, NotificationType.OnPathTrigger);
	}
	
	void OnDisable()
	{
		NotificationCenter.defaultCenter.removeListener(OnPathTrigger, NotificationType.OnPathTrigger);
	}

	public void AddPowerUp(PowerupTypes powerUpItem)
	{
		powerUpsQueue.Enqueue(powerUpItem);
	}
	
	void OnPathTrigger(Notification note)
	{
		UpdatePath();
	}

	void Awake () {
		// Created in Awake so AddPowerUp works even before Start has run.
		powerUpsQueue = new Queue();
	}

	void Start () {

		currentPath = new PathModule[4];
		playerTransform = ManagerGame.instance.mainPlayer.transform;
		currentPath[0] = transform.GetChild(0).GetComponent<PathModule>();
	}

	public void ResetModule()
	{
		powerUpsQueue = new Queue();
		currentPath = new PathModule[4];
		playerTransform = ManagerGame.instance.mainPlayer.transform;
		currentPath[0] = transform.GetChild(0).GetComponent<PathModule>();
	}

	public void InitPath()
	{
		startingRanksIndex = 0;

		// Start or ResetModule must run first, because slot 0 is the anchor that the first new
		// module is positioned from.
		currentPath[1] = AddToPath(currentPath[0]);
		currentPath[2] = AddToPath(currentPath[1]);
		currentModule = currentPath[0];
	}

	public void ResetPath()
	{
		// Starts at 1, so the slot 0 module is kept and is not returned to the pool.
		for(int i=1; i < currentPath.Length; i++)
		{	RemoveFromPath(i);	}

		powerUpsQueue.Clear();
	}

	private PathModule AddToPath(PathModule previousModule)
	{
		PathModule newModule = null;
		
		// The ranked list is used in order, one rank per new module. For example, with two ranks,
		// InitPath uses both, and modules after that come from SpawnModule.
		if (startingRanksIndex < startingRanks.Length)
		{
			newModule = modulePiecesPool.SpawnRankedModule(startingRanks[startingRanksIndex]);
			startingRanksIndex ++;
		}else{
			newModule = modulePiecesPool.SpawnModule();
		}
		
		newModule.transform.parent = transform;
		float offset = Random.Range(moduleMinOffset,moduleMaxOffset);

		// At most one power-up is dequeued per new module; if the queue is empty, null is passed
		// instead.
		if(powerUpsQueue.Count > 0)
		{
			PowerupTypes powerItem = (PowerupTypes)powerUpsQueue.Dequeue();
			newModule.SetPosition(previousModule,offset,PoolManager.Spawn("PowerUp_" + powerItem.ToString()));
		}else{
			newModule.SetPosition(previousModule,offset,null);
		}

		return newModule;
	}

	private void RemoveFromPath(int index)
	{
		PathModule oldModule = currentPath[index];
		if(oldModule != null)
		{		
			modulePiecesPool.DespawnModule(oldModule);
		}
		currentPath[index] = null;
	}

	private void UpdatePath()
	{
		// The first trigger only fills slot 3. Later triggers despawn slot 1, move slots 2 and 3
		// down by one, and append a new module.
		if (currentPath[3] == null)
		{
			currentPath[3] = AddToPath(currentPath[2]);
		}else{
			RemoveFromPath(1);
			currentPath[1] = currentPath[2];
			currentPath[2] = currentPath[3];
			currentPath[3] = AddToPath(currentPath[2]);
		}	
	}

	private void Update () {
		if(ManagerState.instance.CurrentState == GameState.Playing)
		{
			// Slots 1 and 2 must already be filled. The player is in slot 1 when their x is in
			// [slot1.x, slot2.x), or in slot 2 when slot 3 exists and x is in [slot2.x, slot3.x).
			// Otherwise currentModule is left unchanged.
			if(playerTransform.position.x >= currentPath[1].transform.position.x && playerTransform.position.x < currentPath[2].transform.position.x)
			{
				currentModule = currentPath[1];
			}else if(currentPath[3] != null){
				if(playerTransform.position.x >= currentPath[2].transform.position.x && playerTransform.position.x < currentPath[3].transform.position.x)
				{
					currentModule = currentPath[2];
				}
			}
		}
	}
}
