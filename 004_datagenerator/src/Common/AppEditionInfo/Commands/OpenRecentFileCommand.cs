/*
 * Opens a recent-file entry from the compare start page, using the item's header text as the file
 * path. A path that no longer exists is reported and removed from the owning view model's list
 * rather than opened.
 */
using System;
using ComparePage;
using Devart.Shell;
using Devart.Shell.Common;
using Snapshots;

namespace RecentFiles 
{
	internal class OpenRecentFileCommand : CommandBase
	{
		readonly ComparePageViewModel viewModel;

		public OpenRecentFileCommand(ComparePageViewModel viewModel)
		{
			this.viewModel = viewModel;
		}
		public override void Execute(object parameter)
		{
			var item = (CompareItemViewModel)parameter;

			if (string.IsNullOrEmpty(item.GetHeaderText()))
				return;

			if (!System.IO.File.Exists(item.GetHeaderText()))
			{
				ServiceManager.Messages.ShowError(null, Devart.SytaTor.SR.InvalidRecentFile, item.GetHeaderText());
				viewModel.FilesItems.Remove(item);
				// Removing the last entry would leave the list blank, so the same disabled
				// placeholder used on refresh is put back.
				if (viewModel.FilesItems.Count == 0)
				{
					viewModel.FilesItems.Add(new CompareItemViewModel() { Title = Devart.SytaTor.StudioSR.RecentFilesControl_NoRecentProjects, Path = Devart.SytaTor.StudioSR.RecentFilesControl_NoRecentProjectsDescription, TitleEnabled = false });
				}
				return;
			}

			// Stopping in finally ends the wait indicator even if opening the editor throws.
			ServiceManager.Wait.Start();
			try
			{
				ServiceManager.UIShell.OpenEditor(item.GetHeaderText(), Guid.Empty, new Devart.Shell.Common.Document.DocumentData(), true);
			}
			finally
			{
				ServiceManager.Wait.Stop();
			}
		}
	}
}
