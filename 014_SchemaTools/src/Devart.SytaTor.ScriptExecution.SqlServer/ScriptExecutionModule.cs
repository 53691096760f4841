using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SqlServer;

namespace Devart.SytaTor.ScriptExecution.SqlServer
{
  [Module("6F0C4B8E-2A7D-4E91-B3C5-8D1E7F2A9B64", true, Feature = "ExecuteScript")]
  [Guid("6F0C4B8E-2A7D-4E91-B3C5-8D1E7F2A9B64")]
  internal class ScriptExecutionModule : IModuleBase
  {
    public void Attach(IShellIntegration shellIntegration)
    {
      ((ICommandsIntegration)ServiceManager.Commands).Add("ExecuteScript", "ScriptExecution", "Database", MsSqlSR.ExecuteScriptCmdText, MsSqlSR.ExecuteScriptCmdToolTip, -1);
      ((StudioShell)shellIntegration).CommandTarget.RegisterCommandHandlers("ExecuteScript", "ScriptExecution", ExecuteScript, UpdateExecuteScript);
    }

    public void Detach()
    {
    }

    private static void ExecuteScript(ICommand command, ref CommandStatus status, object data)
    {
      status = CommandStatus.Ok;
      IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId) ?? ServiceManager.GetService<IIocContainer>();
      using (ExecuteScriptWizard wizard = container.Resolve<ExecuteScriptWizard>())
        wizard.ShowDialog(ServiceManager.Windows.DialogOwner);
    }

    private static void UpdateExecuteScript(ICommand command, ref CommandStatus status, object data)
    {
      command.Visible = command.Enabled = ServiceManager.Features.IsAvailable("ExecuteScript");
      status = CommandStatus.Ok;
    }
  }
}
