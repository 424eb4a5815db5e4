/*
 * Lays one level segment end to end after another and restores it afterwards. Awake caches the
 * home position, the start and end marker points and the coin list. SetPosition aligns this
 * segment's start marker with the previous segment's end marker and can attach a power-up.
 * SetToStartPosition moves the segment home and clears what was spawned on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Module : MonoBehaviour {
	public Transform[] spawnPositions;
	private int spawnPositionLength;
	public List<ModuleEnemySpawn> enemySpawns;
	public List<Enemy> enemies;
	public List<Coin> coins;
	
	private Vector3 mStartPosition;
	private Transform mTransform;
	private Vector3 mModuleLength;
	private Bounds totalBound;
	private Vector3 mStartPoint;
	private Vector3 mEndPoint;

	private bool isOnPath;
	public tk2dTileMap map;

	// Use this for initialization
	void Awake () {
		// Both lists are rebuilt from scratch here, so any entries assigned in the inspector are
		// discarded.
		enemySpawns.Clear();
		coins.Clear();
		coins.AddRange(GetComponentsInChildren<Coin>());
		
		mTransform = transform;
		mStartPosition = mTransform.localPosition;
		mStartPoint = transform.FindChild("-StartPoint").localPosition;
		mEndPoint = transform.FindChild("-EndPoint").localPosition;

		spawnPositionLength = spawnPositions.Length;

	}

	public void SetToStartPosition() {
		mTransform.localPosition = mStartPosition;
		ResetModule();
		isOnPath = false;
	}

	public void SetPosition(Module previousModule, float xOffset, GameObject powerUp) {
	
		if(powerUp != null) {
			// The integer Random.Range excludes its upper bound, so the index runs from 0 to
			// Length-1; at least one spawn position is needed.
			powerUp.transform.parent = spawnPositions[UnityEngine.Random.Range(0, spawnPositionLength)];
			powerUp.transform.localPosition = Vector3.zero;
		}


		isOnPath = true;
		float mPrevEndPosition = previousModule.transform.localPosition.x + previousModule.EndPoint.x;
		// Subtracting StartPoint.x puts the start marker on the previous end. Example: previous
		// x=10 and EndPoint.x=20 give 30; with StartPoint.x=-5 the segment sits at 35+xOffset.
		mTransform.localPosition = new Vector3(mPrevEndPosition + -StartPoint.x + xOffset, previousModule.transform.localPosition.y, previousModule.transform.localPosition.z);
		enemies.Clear();
	}
		
	public Vector3 StartPoint{
		get
		{
			return mStartPoint;
		}
	}

	public Vector3 EndPoint{
		get
		{
			return mEndPoint;
		}
	}


	private void ResetModule() {
		
		foreach (Transform pos in spawnPositions) {
			if(pos.childCount > 0) {
				// Destroy only takes effect after the current frame, so childCount stays fixed
				// while this loop runs.
				for(int i = 0; i < pos.childCount; i++) {
					Destroy (pos.GetChild(i).gameObject);
				}
			}
		}
	
		foreach (Enemy enemy in enemies) {
			enemy.TryReset();
		}

		foreach (Coin coin in coins) {
			coin.Reset();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

}
