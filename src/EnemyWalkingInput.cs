/*
 * Supplies the walking controller's input each frame: horizontal input is xDirection while the
 * enemy lives and 1 once dead, and both axes are zeroed while frozen.
 */
using UnityEngine;

public class EnemyWalkingInput : RaycastCharacterInput
{

				public Transform mainCamera;
				public float senseDistance;
				public float bounceVelocity = 5;
				public float stunTime = 0.5f;
				public float xDirection;
				public float yDirection;

				private RaycastCharacterController me;
				private Enemy enemy;
				private float bounceTimer;
				private float bounceThreshold;
				private bool directionChanged;

				// Use this for initialization
				void Start ()
				{
								me = GetComponent<RaycastCharacterController>();
								enemy = GetComponent<Enemy>();
								mainCamera = GameObject.FindGameObjectWithTag("GameCamera").transform;

				}

				// Update is called once per frame
				void Update ()
				{
								//-----------------------------------
								//			Horizontal movement
								//-----------------------------------
								
								if(!enemy.IsDead)
												x = xDirection;
								else
												x = 1;

								// Checked after the living and dead cases, so freezing overrides
								// both.
								if(enemy.IsFrozen)
								{
												x = 0;
												y = 0;
								}
				}
}
