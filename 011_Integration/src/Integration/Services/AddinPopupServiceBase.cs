using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.SytaTor.Integration.Services {
	abstract class AddinPopupServiceBase {
		private readonly Dictionary<Type, IPopupProvider> popupProviders = new Dictionary<Type, IPopupProvider>();

		public void RegisterPopupProvider(Type type, IPopupProvider provider) {
			popupProviders[type] = provider;
		}

		public IPopupProvider GetPopupProvider(Type type) {
			IPopupProvider provider;
			return popupProviders.TryGetValue(type, out provider) ? provider : null;
		}

		public void ShowPopup(Point position, object item, IPopupProvider popupProvider) {
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (CommandInfo info in popupProvider.GetPopupCommands(item, null).OrderBy(i => i.Position)) {
				ICommand command = info.Command;
				if (popupProvider.UpdateCommand(command, item) == CommandStatus.Ok && command.Visible)
					menu.Items.Add(new ToolStripMenuItem(command.Text, null, (s, e) => popupProvider.InvokeCommand(command, item)) { Enabled = command.Enabled });
			}
			menu.Show(position);
		}

		public void AddCommandBar(CommandBarType type, string name, string caption, string parentBar, int position, bool visible) {
		}

		public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, string popupBar = null) {
		}
	}
}
