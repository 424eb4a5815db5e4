// Stand-in for the EasyTouch plug-in: the host raises touches through FireTouchDown. Not EasyTouch's code.
using UnityEngine;

public class Gesture { }

public delegate void On_TouchDownHandler(Gesture gesture);

public class EasyTouch : MonoBehaviour
{
	public static event On_TouchDownHandler On_TouchDown;
	static float swipeTolerance = 0.5f;

	public static void SetSwipeTolerance(float tolerance) { swipeTolerance = tolerance; }
	public static float GetSwipeTolerance() { return swipeTolerance; }

	public static void FireTouchDown() { On_TouchDown?.Invoke(new Gesture()); }
}
