/*
 * Source that exposes the selected objects, typed as object, for the property browser.
 */
namespace Devart.Shell.Core.Interfaces.PropertyBrowser
{
	public interface IPropertyBrowserItemsSource
	{
		object SelectedObjects
		{
			get;
		}
	}
}
