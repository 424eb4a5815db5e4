/// <summary>
/// Bit flags in the top byte that combine by OR, so FlipX | Rot90 is 0x05000000.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None = 0x00000000,
	FlipX = 0x01000000,
	FlipY = 0x02000000,
	Rot90 = 0x04000000
}
