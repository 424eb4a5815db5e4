/// <summary>
/// Four ducking choices, from DoNotDuck at 0 to DuckAll at 3.
/// </summary>
public enum SoundDuckingSetting
{
	DoNotDuck,
	OnlyDuckSFX,
	OnlyDuckMusic,
	DuckAll
}
