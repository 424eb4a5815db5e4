using UnityEngine;

public class Enemy : MonoBehaviour
{
	public EnemyKind kind;
	public bool IsDead;
	public bool IsFrozen;
	// Side hits wait a frame, so a stomp whose head and body triggers start together only kills.
	Player touched;

	public void KillFromAbove(HitBox hitBox, Collider2D head)
	{
		RaycastCharacterController c = hitBox.player.GetComponent<RaycastCharacterController>();
		// Only a falling player stomps; one walking into the head is left to the body's side hit.
		if (IsDead || c.velocity.y >= 0)
			return;
		IsDead = true;
		ManagerGame.instance.AddKill(kind);
		c.velocity = new Vector2(c.velocity.x, c.movement.jumpVelocity);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		HitBox hitBox = other.GetComponent<HitBox>();
		if (hitBox)
			touched = hitBox.player;
	}

	void Update()
	{
		// Enemies stand still while the run is paused, reviving or over.
		GetComponent<RaycastCharacterController>().controllerActive = ManagerState.instance.CurrentState == GameState.Playing;
		if (touched && !IsDead)
			touched.Hit();
		touched = null;
	}

	public void TryReset()
	{
		IsDead = IsFrozen = false;
		touched = null;
	}
}
