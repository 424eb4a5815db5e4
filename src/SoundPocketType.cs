/// <summary>
/// Two pocket kinds; Additive is 0, so it is the default.
/// </summary>
public enum SoundPocketType
{
	Additive,
	Subtractive
}
