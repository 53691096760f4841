/*
 * Describes one menu entry: its name, its caption, a normal and a hot image, and a list of
 * sub-items.
 */
using System.Collections.Generic;
using System.Windows.Media;
using ViewModels;

namespace Menu
{
	class MenuEntry
	{
		List<MenuItemViewModel> subItems;
		public string Caption { get => caption; set => caption = value; }
		/// <summary>
		/// The list is created on the first call and the same list is returned afterwards, so
		/// callers can add to it and never get null.
		/// </summary>
		public List<MenuItemViewModel> GetSubItems() => subItems ?? (subItems = new List<MenuItemViewModel>());
		public ImageSource Image { get => image; set => image = value; }
		public ImageSource ImageHot { get => imageHot; set => imageHot = value; }
		public string Name { get => name; set => name = value; }
		string caption;
		ImageSource image;
		ImageSource imageHot;
		string name;
	}
}
