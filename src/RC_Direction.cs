/// <summary>
/// Four directions, from UP at 0 through RIGHT at 3.
/// </summary>
public enum RC_Direction
{
	UP,
	DOWN,
	LEFT,
	RIGHT
}
