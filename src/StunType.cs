/// <summary>
/// Four stun kinds valued 0 to 3; STOP_INPUT_ONLY is the default.
/// </summary>
public enum StunType
{
	STOP_INPUT_ONLY,
	STOP_INPUT_AND_X_MOVEMENT,
	STOP_INPUT_AND_Y_MOVEMENT,
	STOP_INPUT_AND_ALL_MOVEMENT
}
