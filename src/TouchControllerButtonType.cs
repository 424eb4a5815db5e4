/// <summary>
/// Six touch button kinds, from LEFT at 0 through JUMP at 5.
/// </summary>
public enum TouchControllerButtonType
{
	LEFT,
	RIGHT,
	UP,
	DOWN,
	RUN,
	JUMP
}
