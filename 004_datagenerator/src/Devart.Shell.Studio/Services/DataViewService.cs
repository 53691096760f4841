using Devart.SytaTor;
using Devart.SytaTor.Comparison;

namespace Devart.Shell.Studio
{
	public class DataViewService : IDataViewService
	{
		public ILobDataProvider ActiveLobDataControl { get; set; }

		public void ShowDataViewer()
		{
			ILobData data = ActiveLobDataControl != null ? ActiveLobDataControl.CurrentLobData : null;
			if (data != null)
				ServiceManager.Messages.ShowInformation(ServiceManager.MainWindow, "{0}", data);
		}

		public void CloseLobProvider(ILobDataProvider provider)
		{
			if (ActiveLobDataControl == provider)
				ActiveLobDataControl = null;
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}
}
