/*
 * Eases this camera each frame toward a point beside its target using Vector3.SmoothDamp, but only
 * while ManagerState reports a state ordered before Reviving. The vertical offset grows with the
 * target's height, plus a screen-height term fixed in Start. A fall notification pins the wanted
 * height at -25 until a revive notification or SetTarget clears it.
 */
using UnityEngine;


public class FollowCam2D : MonoBehaviour  
{
	[SerializeField]
	private Transform target;
	private Player mainPlayer;
	public float hightOffset;
	public float widthOffset;
	public float speed;
	public Vector3 camVelocity;
	public float distance = 10.0f;
	public float extraHeight   = 2f;
	public float cameraLowestPoint = -15f;
	
	public float initialSpeed = 12.0f;
	public float initialHightOffset = 1.2f;
	float origDist;
	tk2dCamera tk2dcamera;
	public float screenOffset;
	
	bool playerFell;
	
	#region MonoBehaviour
	void OnEnable() {
		
		NotificationCenter.defaultCenter.addListener(OnPlayerFall, NotificationType.OnPlayerFall);
		NotificationCenter.defaultCenter.addListener(OnPlayerRevive, NotificationType.OnPlayerReviveSuccess);
	}
	
	void OnDisable() {
		NotificationCenter.defaultCenter.removeListener(OnPlayerFall, NotificationType.OnPlayerFall);
		NotificationCenter.defaultCenter.removeListener(OnPlayerRevive, NotificationType.OnPlayerReviveSuccess);
	}
	
	void OnPlayerFall(Notification note) {
		playerFell = true;
	}
	
	void OnPlayerRevive(Notification note) {
		playerFell = false;
	}
	
	#endregion
	
	void Awake () {
		Application.targetFrameRate = 60;
	}
	
	void Start () {
		origDist = distance;
		tk2dcamera = GetComponent<tk2dCamera>();
		mainPlayer = ManagerGame.instance.mainPlayer;
		
		// Smaller screens get a larger offset. A 540-pixel height gives 270/540*15 = 7.5, which is
		// clamped to 6, while 1080 gives 3.75.
		screenOffset = 270f /Screen.height * 15f;
		if (screenOffset > 6) {
			screenOffset = 6;
		}
	}
	
	void Update () {
		// Follows only while the state is before Reviving; this relies on the order of GameState
		// values.
		if (target && ManagerState.instance.CurrentState < GameState.Reviving) {
			if (Input.GetKey(KeyCode.LeftAlt)) {
				distance = origDist * 5;
			}
			else {
				distance = origDist;
			}
			
			// With initialHightOffset 1.2 and target y 0, 1.2^0 = 1, so the offset is -1 minus
			// screenOffset. As y rises the offset falls further, and it is floored at -16.
			hightOffset = -Mathf.Pow(initialHightOffset, target.position.y)-screenOffset;
			
			if (hightOffset < -16) {
				hightOffset = -16;
			}
			
			float wantedPosx = target.position.x + widthOffset;
			float wantedPosy = target.position.y + hightOffset;
			
			if (playerFell) {
				wantedPosy = -25f;
			}
			
			// camVelocity carries SmoothDamp's velocity from frame to frame, and speed is its
			// smoothing time. The camera's own z is kept.
			transform.position = Vector3.SmoothDamp(transform.position, new Vector3(wantedPosx, wantedPosy, transform.position.z),
			                                        ref camVelocity, speed);
		}
	}
	
	public void SetTarget(Transform inTarget) {
		target = inTarget;
		playerFell = false;
	}
} 
