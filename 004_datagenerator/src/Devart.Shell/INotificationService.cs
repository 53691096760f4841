using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("11502777-9EC9-4AB4-BEF1-996480C0A1D2")]
	public interface INotificationService : IService
	{
		void ShowNotivication(NotificationInfo info);
	}
}
