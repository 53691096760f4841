using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("1E79B46C-04FC-4E75-BCE7-58485666F046")]
	public interface ICommandBarService : IService
	{
		IPopupProvider GetPopupProvider(Type type);

		void ShowPopup(Point position, object item, IPopupProvider popupProvider);
	}
}
