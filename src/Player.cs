/*
 * The player's input: while Playing it runs right and jumps for one frame after a touch down;
 * otherwise both inputs are zero. It keeps up to 3 hearts, mirrored to the HUD. It posts
 * OnPlayerFall once per life below fallLine, and OnPlayerDead when health reaches 0 or it drops
 * below fallLimit. A new game moves it back to its Awake position, then revives it with no
 * velocity and full health.
 */
using UnityEngine;

public class Player : RaycastCharacterInput
{
	const int maxHealth = 3;
	public int health = maxHealth;
	// Below fallLine the player has fallen (the camera drops); below fallLimit it is dead.
	public float fallLine = -2, fallLimit = -20;
	Vector3 start;
	bool jump, fell;

	void Awake()
	{
		start = transform.position;
	}

	void OnEnable()
	{
		NotificationCenter.defaultCenter.addListener(OnNewGame, NotificationType.OnNewGame);
		NotificationCenter.defaultCenter.addListener(OnRevive, NotificationType.OnPlayerReviveSuccess);
		EasyTouch.On_TouchDown += On_TouchDown;
	}

	void OnDisable()
	{
		NotificationCenter.defaultCenter.removeListener(OnNewGame, NotificationType.OnNewGame);
		NotificationCenter.defaultCenter.removeListener(OnRevive, NotificationType.OnPlayerReviveSuccess);
		EasyTouch.On_TouchDown -= On_TouchDown;
	}

	void On_TouchDown(Gesture gesture)
	{
		jump = true;
	}

	void OnNewGame(Notification note)
	{
		transform.position = start;
		OnRevive(note);
	}

	void OnRevive(Notification note)
	{
		GetComponent<RaycastCharacterController>().velocity = Vector2.zero;
		fell = false;
		SetHealth(maxHealth);
	}

	void Update()
	{
		bool playing = ManagerState.instance.CurrentState == GameState.Playing;
		x = playing ? 1 : 0;
		y = playing && jump ? 1 : 0;
		// Clearing each frame makes one touch one jump; touches while not Playing are dropped.
		jump = false;
		if (playing && !fell && transform.position.y < fallLine)
		{
			fell = true;
			NotificationCenter.Post(NotificationType.OnPlayerFall);
		}
		// The health > 0 check posts this death only once.
		if (playing && health > 0 && transform.position.y < fallLimit)
		{
			SetHealth(0);
			NotificationCenter.Post(NotificationType.OnPlayerDead);
		}
	}

	public void Hit()
	{
		// Once dead, further hits are ignored, so OnPlayerDead is not posted again.
		if (health <= 0)
			return;
		SetHealth(health - 1);
		if (health == 0)
			NotificationCenter.Post(NotificationType.OnPlayerDead);
	}

	void SetHealth(int value)
	{
		health = value;
		ManagerHUD.instance.UpdateHealth(value);
	}
}
