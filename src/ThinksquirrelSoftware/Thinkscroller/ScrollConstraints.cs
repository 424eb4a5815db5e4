/*
 * Scroll constraint axes: X is 0, Y is 1 and XY is 2.
 */
namespace ThinksquirrelSoftware.Thinkscroller
{
	public enum ScrollConstraints
	{
		X,
		Y,
		XY
	}
}
