/*
 * Nine alignments in row order, TopLeft at 0, Center at 4, BottomRight at 8.
 */
namespace ThinksquirrelSoftware.Thinkscroller
{
	public enum ScrollLayerAlignment
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}
}
