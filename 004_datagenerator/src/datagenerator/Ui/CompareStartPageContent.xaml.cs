/*
 * Code-behind that routes clicks and keys in two list boxes to commands of the StartPageViewModel
 * in DataContext, which must be of that type or the casts throw. Availability is checked with
 * CanExecute(null), not with the item passed to Execute.
 */
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation.Peers;
using cn;
using Snapshots;
using StartPage.RecentFiles;

namespace Devart.SytaTor.StartPage
{
	/// <summary>
	/// Interaction logic for ToolsStartPageContent.xaml
	/// </summary>
	public partial class CompareStartPageContent : UserControl, IStartPageContent
	{
		public CompareStartPageContent()
		{
			InitializeComponent();

			// Passing false means these handlers skip events that a list item has already marked
			// handled.
			this.lbxCommandItems.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.Item_ClickPlain), false);
			this.lbxCommands.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.Item_Click), false);
			this.lbxCommands.AddHandler(KeyUpEvent, new KeyEventHandler(this.Item_KeyUp), false);
		}

		private void Item_ClickPlain(object sender, MouseButtonEventArgs e)
		{
			StartPageViewModel viewModel = (StartPageViewModel)DataContext;
			if (viewModel.GetOpenCommand().CanExecute(null) && lbxCommandItems.SelectedItem != null)
				viewModel.GetOpenCommand().Execute(lbxCommandItems.SelectedItem);
		}

		private void Item_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space || e.Key == Key.Return)
			{
				TextBlock textBlock = e.OriginalSource as TextBlock;
				if (textBlock != null)
				{
					StartPageViewModel viewModel = (StartPageViewModel)DataContext;
					// Matches by displayed text, so when titles are duplicated the first file item
					// wins.
					CompareItemViewModel fileItem = viewModel.FilesItems.Where(f => f.Title == textBlock.Text).FirstOrDefault();
					if (fileItem != null && viewModel.GetItemCommand().CanExecute(null))
						viewModel.GetItemCommand().Execute(fileItem);
				}
			}
		}

		private void Item_Click(object sender, MouseButtonEventArgs e)
		{
			TextBlock tb = this.lbxCommands.InputHitTest(e.GetPosition(this.lbxCommands)) as TextBlock;
			// Only a click that lands on a text block named lbTitle runs the command; clicks
			// elsewhere in the row are ignored.
			if (tb != null && tb.Name == "lbTitle")
			{
				StartPageViewModel viewModel = (StartPageViewModel)DataContext;
				if (viewModel.GetItemCommand().CanExecute(null) && lbxCommands.SelectedItem != null)
					viewModel.GetItemCommand().Execute(lbxCommands.SelectedItem);
			}
		}
	}
}
