/*
 * Vertical alignment with only top and bottom choices.
 */
namespace Devart.Shell
{
	public enum VerticalAlignment
	{
		Top,
		Bottom
	}
}
