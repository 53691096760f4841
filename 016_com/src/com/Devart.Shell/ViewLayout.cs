/*
 * Layout of a view: Normal, the default zero value, or Splitted.
 */
namespace Devart.Shell
{
	public enum ViewLayout
	{
		Normal,
		Splitted
	}
}
