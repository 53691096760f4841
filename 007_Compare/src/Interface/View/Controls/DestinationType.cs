/*
 * Names the source or target side, with None for neither.
 */
namespace Devart.SytaTor.Controls
{
	public enum DestinationType
	{
		None = 0,
		Source = 1,
		Target = 2
	}
}
