/// <summary>
/// Four fall-damage actions, valued 0 to 3 in declaration order.
/// </summary>
public enum FallDamageAction
{
	STUN,
	SEND_MESSAGE_DIE,
	SEND_MESSAGE_HIT,
	SIMPLE_HEALTH_DAMAGE
}
