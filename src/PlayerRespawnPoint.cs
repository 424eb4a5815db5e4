using UnityEngine;

// Marks a place in a module.
public class PlayerRespawnPoint : MonoBehaviour
{
}
