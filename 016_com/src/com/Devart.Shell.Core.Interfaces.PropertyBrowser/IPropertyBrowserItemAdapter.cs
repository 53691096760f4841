/*
 * Adapter that gives the property browser its selected objects, plus a name, a type string and a
 * visibility check for each item.
 */
namespace Devart.Shell.Core.Interfaces.PropertyBrowser
{
	public interface IPropertyBrowserItemAdapter
	{
		object SelectedObjects
		{
			get;
		}

		string GetItemName(object item);

		string GetItemType(object item);

		bool IsVisible(object item);
	}
}
