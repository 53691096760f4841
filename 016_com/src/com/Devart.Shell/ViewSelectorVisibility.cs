/*
 * When the view selector shows: Allways, ForVisibleView, or Never.
 */
namespace Devart.Shell
{
	public enum ViewSelectorVisibility
	{
		Allways,
		ForVisibleView,
		Never
	}
}
