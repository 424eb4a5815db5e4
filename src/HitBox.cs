/*
 * Marks a collider as the player's and links it to its Player.
 */
using UnityEngine;

public class HitBox : MonoBehaviour
{
	public Player player;
}
