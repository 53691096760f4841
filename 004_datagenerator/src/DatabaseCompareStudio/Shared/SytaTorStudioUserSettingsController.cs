/*
 * Exports, as IUserSettings, a window-layout settings controller whose reset can also reopen the
 * start page. After a successful base reset, if StartupAction is StartPage and the start-page tool
 * window is found, that window is shown again.
 */
using System.ComponentModel.Composition;
using bo;
using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Studio
{
  [Export(typeof(IUserSettings))]
  [GeneralUserSettingsCategory]
  [UserSettingsOption("WindowLayouts", Category = "General", Name = "UserSettings_WindowLayoutsCaption", Description = "UserSettings_WindowLayoutsDescription", Resource = typeof(Shell.ShellSR))]
  public class SytaTorStudioUserSettingsController : StudioWindowsUserSettingsController
  {
    protected override bool ResetWindowsLayout()
    {
      bool result = base.ResetWindowsLayout();

      if (result && (StartupMode)ServiceManager.Options.GetValue("Shell", "StartupAction") == StartupMode.StartPage)
      {
        IToolWindow toolWindow = ServiceManager.Windows.FindToolWindow(ToolWindows.StartPage);
        if (toolWindow != null)
          toolWindow.Show();
      }

      return result;
    }
  }
}
