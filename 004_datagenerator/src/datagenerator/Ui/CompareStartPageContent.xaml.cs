using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation.Peers;
using cn;
using ComparePage;
using Snapshots;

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

			this.lbxCommandItems.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.Item_ClickPlain), false);
			this.lbxCommands.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.Item_Click), false);
			this.lbxCommands.AddHandler(KeyUpEvent, new KeyEventHandler(this.Item_KeyUp), false);
		}

		private void Item_ClickPlain(object sender, MouseButtonEventArgs e)
		{
			ComparePageViewModel viewModel = (ComparePageViewModel)DataContext;
			if (viewModel.GetRunItemCommand().CanExecute(null) && lbxCommandItems.SelectedItem != null)
				viewModel.GetRunItemCommand().Execute(lbxCommandItems.SelectedItem);
		}

		private void Item_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space || e.Key == Key.Return)
			{
				TextBlock textBlock = e.OriginalSource as TextBlock;
				if (textBlock != null)
				{
					ComparePageViewModel viewModel = (ComparePageViewModel)DataContext;
					CompareItemViewModel fileItem = viewModel.FilesItems.Where(f => f.Title == textBlock.Text).FirstOrDefault();
					if (fileItem != null && viewModel.GetOpenRecentCommand().CanExecute(null))
						viewModel.GetOpenRecentCommand().Execute(fileItem);
				}
			}
		}

		private void Item_Click(object sender, MouseButtonEventArgs e)
		{
			TextBlock tb = this.lbxCommands.InputHitTest(e.GetPosition(this.lbxCommands)) as TextBlock;
			if (tb != null && tb.Name == "lbTitle")
			{
				ComparePageViewModel viewModel = (ComparePageViewModel)DataContext;
				if (viewModel.GetOpenRecentCommand().CanExecute(null) && lbxCommands.SelectedItem != null)
					viewModel.GetOpenRecentCommand().Execute(lbxCommands.SelectedItem);
			}
		}
	}
}
