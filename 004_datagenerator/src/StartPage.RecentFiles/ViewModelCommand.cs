using System.IO;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;
using Snapshots;

namespace StartPage.RecentFiles
{
    internal class ViewModelCommand : CommandBase
    {
        private readonly StartPageViewModel viewModel;

        public ViewModelCommand(StartPageViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            CompareItemViewModel item = (CompareItemViewModel)parameter;
            if (string.IsNullOrEmpty(item.GetHeaderText()))
            {
                return;
            }
            if (!File.Exists(item.GetHeaderText()))
            {
                ServiceManager.Messages.ShowError(null, SR.InvalidRecentFile, item.GetHeaderText());
                viewModel.ReloadFiles();
                return;
            }
            ServiceManager.Wait.Start();
            try
            {
                ServiceManager.Documents.CreateDocument(item.GetHeaderText(), new Devart.Shell.Common.Document.DocumentData());
            }
            finally
            {
                ServiceManager.Wait.Stop();
            }
        }
    }
}
