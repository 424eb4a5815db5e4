using UnityEngine;

/// <summary>
/// Static counters shared across the game; they are not reset by this class.
/// </summary>
public class Statistics : MonoBehaviour
{
    public static int playerLevel;
    public static float traveledDistant;

    public static int coinsCollected;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
