/// <summary>
/// Four ledge-hanging states, valued 0 to 3 in declaration order.
/// </summary>
public enum LedgeHangingState
{
	TRANSITION,
	HANG,
	CLIMBING,
	FINISHED
}
