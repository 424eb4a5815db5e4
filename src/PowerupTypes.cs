/// <summary>
/// Six power-up types valued 0 to 5; names shared with PowerUpEffects differ numerically, e.g.
/// Magnet is 4 here but 0 there.
/// </summary>
public enum PowerupTypes
{
	Dates,
	JetPack,
	ShootFire,
	ShootIce,
	Magnet,
	SuperPower
}
