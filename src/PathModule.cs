/*
 * Runs one pooled path segment sized by its tile map. Awake gathers the child spawn points and
 * deactivates the segment. SetPosition activates it directly after the previous segment and can
 * drop a power-up on a random power-up point. While the segment is on the path, Update polls the
 * enemy and coin spawn points every frame. It posts one OnPathTrigger notification once the player
 * passes the segment's middle. SetToStartPosition despawns the segment's contents, clears its
 * flags and deactivates it for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathModule : MonoBehaviour {
	public ModuleRanks moduleRank;
	public PlayerRespawnPoint playerRespawnPoint;
	public List<PowerUpSpawnPoint> powerUpSpawnPoints;
	public List<GameObject> powerUps;
	public List<EnemySpawnPoint> enemySpawnPoints;
	public List<CoinSpawnPoint> coinSpawnPoints;
    public Vector3 startGlobalPosition;
	
	private Vector3 startLocalPosition;
	private Transform mTransform;
	public bool isOnPath;
	private Vector3 zOffset;
	private bool reachedMiddle = false;

	public tk2dTileMap map;

	protected virtual void Awake() {

		map = GetComponentInChildren<tk2dTileMap>();
		playerRespawnPoint = GetComponentInChildren<PlayerRespawnPoint>();
		powerUpSpawnPoints.Clear();
		powerUpSpawnPoints.AddRange(GetComponentsInChildren<PowerUpSpawnPoint>());
		enemySpawnPoints.Clear();
		enemySpawnPoints.AddRange(GetComponentsInChildren<EnemySpawnPoint>());
		coinSpawnPoints.Clear();
		coinSpawnPoints.AddRange(GetComponentsInChildren<CoinSpawnPoint>());
		
		// The power-up is placed at its spawn point's position shifted by -2 on z.
		zOffset = new Vector3(0, 0, -2);

		mTransform = transform;
		startLocalPosition = mTransform.localPosition;
		startGlobalPosition = mTransform.position;
		gameObject.SetActive(false);
	}
	
	public void SetToStartPosition() {
		transform.localPosition = startLocalPosition;
		ResetModule();
		isOnPath = false;
		// Clearing this flag lets the middle notification fire again the next time the segment is
		// placed.
		reachedMiddle = false;
		gameObject.SetActive(false);
	}
	
	public void SetPosition(PathModule previousModule, float xOffset, GameObject powerUp) {
		
		gameObject.SetActive(true);
		powerUps.Clear();
		
		isOnPath = true;
		// Placement relies on the tile map width rather than marker points, so the segment's
		// origin is taken as its left edge.
		float mPrevEndPosition = previousModule.transform.localPosition.x + previousModule.Width;
		mTransform.localPosition = new Vector3(mPrevEndPosition + xOffset, previousModule.transform.localPosition.y, previousModule.transform.localPosition.z);
		if(powerUp != null && powerUpSpawnPoints.Count > 0) {
			// The integer Random.Range excludes its upper bound, so any point in the list can be
			// picked; the count check above guards against an empty list.
			powerUp.transform.position = powerUpSpawnPoints[Random.Range(0, powerUpSpawnPoints.Count)].transform.position + zOffset;
			powerUps.Add(powerUp);
		}
	}

	public float Width {
		get {
			// Example: 40 tiles with a tile size of 0.5 give a width of 20 units.
			return map.width * map.data.tileSize.x;
		}
	}
	
	private void ResetModule() {
		
		foreach (GameObject powerUp in powerUps) {
			PoolManager.Despawn(powerUp);
		}
		
		foreach (EnemySpawnPoint point in enemySpawnPoints) {
			point.CheckDespawn();
		}
		
		foreach (CoinSpawnPoint point in coinSpawnPoints) {
			point.CheckDespawn();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isOnPath) {

			for(int i = 0; i < enemySpawnPoints.Count; i ++) {
				enemySpawnPoints[i].CheckSpwan();
			}
			for(int i = 0; i < coinSpawnPoints.Count; i ++) {
				coinSpawnPoints[i].CheckSpwan();
			}

			if(!reachedMiddle) {
				// Example: with the segment at x=100 and a width of 20, the notification fires
				// once the player reaches x=110.
				if(mTransform.position.x + Width/2 <= ManagerGame.instance.mainPlayer.transform.position.x) {
					reachedMiddle = true;
					NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnPathTrigger));
				}
			}
		}
	}
}
