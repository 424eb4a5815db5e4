/*
 * Runs an enemy's walking movement in LateUpdate using the base raycast controller's grounding,
 * movement and animation steps, with crouching and wall jumping or sliding turned off.
 */
using UnityEngine;

public class EnemyWalkingController : RaycastCharacterController
{
				private Enemy me;
				public bool moveX;
				public bool moveY;

				/// <summary>
				/// Initialization.
				/// </summary>
				void Awake()
				{
								base.Awake();
								me = GetComponent<Enemy>();

								// no crouch, no wall jump or slide
								crouch.canCrouch = false;
								wall.canWallJump = false;
								wall.canWallSlide = false;
								// Both axes start enabled; clearing either flag makes LateUpdate
								// skip movement on that axis.
								moveX = true;
								moveY = true;
				}

				// Update is called once per frame
				void Update ()
				{

				}

				void LateUpdate()
				{
								if(controllerActive)
								{
												//----------------------------
												// constant reference to "FrameTime"
												//----------------------------
												frameTime = RaycastCharacterController.FrameTime;


												//-------------------------------
												//  gravity checking 			  
												//-------------------------------

												bool grounded = this.IsGrounded(groundedLookAhead, true);

												// A positive stun timer counts down by frame time
												// and forces the STUNNED state each frame until it
												// reaches zero or below.
												if(stunTimer > 0)
												{
																stunTimer -= frameTime;
																ForceSetCharacterState(CharacterState.STUNNED);
												}


												//-------------------------------
												//  lateral movement 			  
												//-------------------------------

												if(moveX)
																MoveInXDirection(grounded);

												if(moveY)
																MoveInYDirection(grounded);
								}

								// Runs even when the controller is inactive, so animation keeps
								// updating while movement is paused.
								UpdateAnimation();

				}		
}
