/*
 * Fulfils ICommandBarService with members that return without doing anything. No bars or controls
 * are added, no popup is shown, and Load and Unload keep no state. IsCommandBarVisible answers
 * false for every bar name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Devart.Shell;

namespace Devart.SytaTor.Integration.Services {
	sealed class PackageCommandBarService : AddinPopupServiceBase, ICommandBarService {
		private Dictionary<Type, IPopupProvider> providers = new Dictionary<Type, IPopupProvider>();

		#region ICommandBarControl members
		public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string commandBarName,
			int position, CommandBarItemFlags flags) {
		}

		public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string commandBarName,
			int position, string attachedCommandBar, CommandBarItemFlags flags) {
		}

		public void AddCommandBar(CommandBarType type, string name, string displayName, string parentName,
			int position, bool defaultVisible, string commandName, string commandGroup, Guid id) {
		}

		public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string commandBarName,
			int position, int width = -1, CommandBarItemFlags flags = CommandBarItemFlags.None) {
		}

		public bool IsCommandBarVisible(string barName) {

			return false;
		}

		public void ShowPopup(string popupMenuBarName, Point position, ICommandTarget primaryCommandTarget) {
		}

		public void UpdateControls() {
		}
		public void Load() { }

		public void Unload() { }

		#endregion
	}

}
