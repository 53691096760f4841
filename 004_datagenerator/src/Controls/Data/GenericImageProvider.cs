/*
 * Holds the display data for one recent-file entry: name, path, image, sort order, subtitle and
 * description. Only Image tells bindings when it changes. Values set through the other members are
 * not pushed to a view that is already bound.
 */
using System.Windows;
using Devart.Shell.Common;

namespace RecentFiles2
{
	class RecentFileViewModel : ViewModelBase
	{
		object image;
		string name;
		string filePath;
		int sortOrder;
		string subtitle;
		string description;

		public string Name { get => name; set => name = value; }
		public string FilePath { get => filePath; set => filePath = value; }

		public object Image
		{
			get
			{
				return image;
			}
			set
			{
				if (image != value)
				{
					image = value;
					OnPropertyChanged("Image");
				}
			}
		}

		public int GetSortOrder() { return sortOrder; }
		public void SetSortOrder(int value) { sortOrder = value; }

		public string GetSubtitle() { return subtitle; }
		public void SetSubtitle(string value) { subtitle = value; }

		public string GetDescription() { return description; }
		public void SetDescription(string value) { description = value; }

		public System.Windows.Visibility TooltipVisibility
		{
			get
			{
				if (!string.IsNullOrEmpty(FilePath))
					return Visibility.Visible;
				// Hidden rather than Collapsed, so the tooltip area keeps its layout space when
				// there is no path.
				return Visibility.Hidden;
			}
		}
	}
}
