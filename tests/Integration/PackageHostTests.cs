using System;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using Devart.SytaTor.Integration;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Xunit;

namespace Tests.Integration
{
  // The host's part for the add-in: SqlVsPackage (an AsyncPackage) can't be created under Mono, whose WPF is missing,
  // so this does what its InitializeAsync and SetCommandsFilter do: load the integration module, finish its startup
  // and put CommandsFilter before the host's command target.
  public class PackageHostTests
  {
    private class HostCommandTarget : IOleCommandTarget
    {
      public uint LastCommand;

      public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
      {
        LastCommand = prgCmds[0].cmdID;
        return VSConstants.S_OK;
      }

      public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
      {
        LastCommand = nCmdID;
        return VSConstants.S_OK;
      }
    }

    [Fact]
    public void CommandsFilterRoutesTheModulesCommandsToTheShellAndOthersToTheHost()
    {
      TestHost.Run(() =>
      {
        int invoked = 0;
        ((ICommandsIntegration)ServiceManager.Commands).Add("CheckUpdates", "Standard", "Help", "Check for &Updates", "Check for updates", -1);
        StudioShell.Current.CommandTarget.RegisterCommandHandlers("CheckUpdates", "Standard",
          (ICommand command, ref CommandStatus status, object data) => invoked++,
          (ICommand command, ref CommandStatus status, object data) => command.Enabled = true);
        IIntegrationModule module = IntegrationModuleLoader.Load(IntegrationUtil.CreateLog());
        module.FinishStartup();
        var host = new HostCommandTarget();
        IOleCommandTarget filter = new CommandsFilter(host, module);

        Guid group = GuidList.guidSqlTestSupportCmdSet;
        var commands = new[] { new OLECMD { cmdID = SqlTestSupportCmdId.CheckUpdates } };
        Assert.Equal(VSConstants.S_OK, filter.QueryStatus(ref group, 1, commands, IntPtr.Zero));
        Assert.Equal(0u, host.LastCommand);
        // Unlicensed, the shell's command filter keeps the command disabled and its handler from running.
        Assert.Equal((uint)(OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_NINCHED), commands[0].cmdf);
        Assert.Equal(VSConstants.S_OK, filter.Exec(ref group, SqlTestSupportCmdId.CheckUpdates, 0, IntPtr.Zero, IntPtr.Zero));
        Assert.Equal(0, invoked);

        filter.Exec(ref group, SqlTestSupportCmdId.InstallSampleDatabase, 0, IntPtr.Zero, IntPtr.Zero);
        Assert.Equal((uint)SqlTestSupportCmdId.InstallSampleDatabase, host.LastCommand);
        Guid otherGroup = Guid.NewGuid();
        filter.Exec(ref otherGroup, SqlTestSupportCmdId.CheckUpdates, 0, IntPtr.Zero, IntPtr.Zero);
        Assert.Equal((uint)SqlTestSupportCmdId.CheckUpdates, host.LastCommand);
      });
    }
  }
}
