/*
 * Three clip sources; AudioClip is 0, so it is the default.
 */
namespace antilunchbox
{
	public enum ClipType
	{
		AudioClip,
		ClipFromSoundManager,
		ClipFromGroup
	}
}
