// Stand-in for the RaycastCharacterController plug-in: a small box mover (walk, jump, gravity, landing on
// solid Collider2D tops). Not the plug-in's code.
using System;
using UnityEngine;

public enum CharacterState { IDLE, WALKING, JUMPING, FALLING, STUNNED }

[Serializable]
public class CrouchSettings { public bool canCrouch = true; }

[Serializable]
public class WallSettings { public bool canWallJump = true, canWallSlide = true; }

[Serializable]
public class MovementSettings { public float walkSpeed = 5, jumpVelocity = 12; }

public class RaycastCharacterInput : MonoBehaviour
{
	public float x, y;
}

public class RaycastCharacterController : MonoBehaviour
{
	public CrouchSettings crouch = new CrouchSettings();
	public WallSettings wall = new WallSettings();
	public MovementSettings movement = new MovementSettings();
	public bool controllerActive = true;
	public RaycastCharacterInput characterInput;
	public Vector2 velocity;
	public float frameTime, groundedLookAhead = 0.25f, stunTimer;
	public CharacterState State { get; private set; }

	public static float FrameTime { get { return Time.deltaTime; } }

	protected virtual void Awake()
	{
		if (!characterInput)
			characterInput = GetComponent<RaycastCharacterInput>();
	}

	void LateUpdate()
	{
		if (controllerActive)
		{
			frameTime = FrameTime;
			bool grounded = IsGrounded(groundedLookAhead, true);
			if (stunTimer > 0)
			{
				stunTimer -= frameTime;
				State = CharacterState.STUNNED;
			}
			MoveInXDirection(grounded);
			MoveInYDirection(grounded);
		}
		UpdateAnimation();
	}

	float Feet()
	{
		Collider2D c = collider2D;
		return transform.position.y + (c ? c.offset.y - c.size.y / 2 : 0);
	}

	// Top of the highest solid box under the feet reaching at most `depth` below them, or NaN.
	float Ground(float depth)
	{
		Collider2D me = collider2D;
		float feet = Feet(), x = transform.position.x + (me ? me.offset.x : 0), half = me ? me.size.x / 2 : 0, best = float.NaN;
		foreach (Collider2D c in FindObjectsOfType<Collider2D>())
		{
			Vector3 p = c.transform.position;
			float top = p.y + c.offset.y + c.size.y / 2;
			if (c != me && !c.isTrigger && c.enabled && c.gameObject.activeInHierarchy && !c.GetComponent<RaycastCharacterController>()
				&& Mathf.Abs(p.x + c.offset.x - x) < half + c.size.x / 2 && top <= feet + 0.05f && top >= feet - depth && !(top <= best))
				best = top;
		}
		return best;
	}

	public bool IsGrounded(float lookAhead, bool unused)
	{
		return velocity.y <= 0 && !float.IsNaN(Ground(lookAhead));
	}

	public void ForceSetCharacterState(CharacterState state)
	{
		State = state;
	}

	void Move(float dx, float dy)
	{
		transform.position = transform.position + new Vector3(dx, dy, 0);
	}

	// Input is ignored while stunned.
	public void MoveInXDirection(bool grounded)
	{
		velocity.x = stunTimer > 0 || !characterInput ? 0 : characterInput.x * movement.walkSpeed;
		Move(velocity.x * frameTime, 0);
	}

	public void MoveInYDirection(bool grounded)
	{
		bool stunned = stunTimer > 0;
		if (grounded && !stunned && characterInput && characterInput.y > 0)
			velocity.y = movement.jumpVelocity;
		else
			velocity.y = grounded ? 0 : velocity.y + Physics.gravity.y * frameTime;
		float dy = velocity.y * frameTime, ground = velocity.y > 0 ? float.NaN : Ground(groundedLookAhead - dy);
		if (float.IsNaN(ground))
			Move(0, dy);
		else
		{
			Move(0, ground - Feet());
			velocity.y = 0;
		}
		if (!stunned)
			State = !float.IsNaN(ground) ? (velocity.x == 0 ? CharacterState.IDLE : CharacterState.WALKING)
				: velocity.y > 0 ? CharacterState.JUMPING : CharacterState.FALLING;
	}

	// No animator in the stand-in.
	public void UpdateAnimation() { }
}
