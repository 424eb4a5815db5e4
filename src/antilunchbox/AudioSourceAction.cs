/*
 * Five audio source actions; None is 0, so it is the default.
 */
namespace antilunchbox
{
	public enum AudioSourceAction
	{
		None,
		Play,
		PlayLoop,
		PlayCapped,
		Stop
	}
}
