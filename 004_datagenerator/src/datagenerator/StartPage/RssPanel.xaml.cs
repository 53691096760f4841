/*
 * Code-behind for a panel whose close button hides it with Hidden, so it keeps its layout space.
 */
using System.Windows;
using System.Windows.Controls;

namespace Devart.SytaTor.StartPage
{
	public partial class RssPanel : UserControl
	{
		public RssPanel()
		{
			InitializeComponent();
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			Visibility = Visibility.Hidden;
		}
	}
}
