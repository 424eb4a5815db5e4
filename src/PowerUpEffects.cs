/// <summary>
/// Four power-up effects valued 0 to 3; Magnet is the default 0.
/// </summary>
public enum PowerUpEffects
{
	Magnet,
	ShootFire,
	ShootIce,
	SuperPower
}
