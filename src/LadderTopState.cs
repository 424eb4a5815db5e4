/// <summary>
/// Six ladder-top states, valued 0 to 5 in declaration order.
/// </summary>
public enum LadderTopState
{
	CLIMBING_UP,
	FINISHED_UP,
	CLIMBING_DOWN,
	CLIMBING_DOWN_ACTION,
	CLIMBING_DOWN_PAUSE,
	FINISHED_DOWN
}
