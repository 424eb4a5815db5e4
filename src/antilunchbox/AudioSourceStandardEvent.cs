/*
 * Sixteen standard audio source events valued 0 to 15; the 2D and particle events come last,
 * starting at 11.
 */
namespace antilunchbox
{
	public enum AudioSourceStandardEvent
	{
		OnStart,
		OnVisible,
		OnInvisible,
		OnCollisionEnter,
		OnCollisionExit,
		OnTriggerEnter,
		OnTriggerExit,
		OnMouseEnter,
		OnMouseClick,
		OnEnable,
		OnDisable,
		OnCollisionEnter2D,
		OnCollisionExit2D,
		OnTriggerEnter2D,
		OnTriggerExit2D,
		OnParticleCollision
	}
}
