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

		void AddCommandBar(CommandBarType type, string name, string caption, string parentBar, int position, bool visible);

		void AddCommandBar(CommandBarType type, string name, string caption, string parentBar, int position, bool visible, string commandName, string commandGroup, Guid uiContext);

		void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, string popupBar = null);

		void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, string popupBar, CommandBarItemFlags flags);

		void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, int width, CommandBarItemFlags flags);
	}
}
