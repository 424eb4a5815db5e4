/*
 * Trigger on a child object that passes any entering HitBox, with its own collider, to the
 * parent's Enemy.
 */
using UnityEngine;

public class JumpOnHead : MonoBehaviour
{
				public Enemy me;

				// Use this for initialization
				void Start ()
				{
								// Without a parent, me keeps whatever was assigned in the
								// inspector.
								if(transform.parent != null)
												me = transform.parent.gameObject.GetComponent<Enemy>();
				}

				void OnTriggerEnter2D(Collider2D other)
				{
								HitBox hitBox = other.gameObject.GetComponent<HitBox>();
								if(hitBox != null)
												me.KillFromAbove(hitBox, collider2D);
				}
}
