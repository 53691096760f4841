/*
 * Four corner positions for an overlay, with LeftTop as zero.
 */
namespace Devart.Shell.Core.Extensions
{
	public enum OverlayPosition
	{
		LeftTop,
		RightTop,
		LeftBottom,
		RightBottom
	}
}
