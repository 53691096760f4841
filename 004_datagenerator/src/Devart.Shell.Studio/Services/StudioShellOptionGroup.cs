using System.Diagnostics;

namespace Devart.Shell.Studio
{
	public class StudioShellOptionGroup : OptionGroupBase
	{
		public StudioShellOptionGroup()
		{
			AddOption("TraceLevel", TraceLevel.Error);
			AddOption("DeleteAppLogFile", true);
			AddOption("CheckUpdatesOnStartup", false);
			AddOption("EnableFormSkins", true);
			AddOption("UseEncodingFileDialog", false);
			AddOption("ActiveShortcutScheme", "Default");
			AddOption("ShowStatusBar", true);
			AddOption("ShowSplash", true);
			AddOption("WindowsMenuItemCount", 10);
			AddOption("MruItemsCount", 10);
			AddOption("VisualStyle", VisualStyle.VsLight);
		}
	}
}
