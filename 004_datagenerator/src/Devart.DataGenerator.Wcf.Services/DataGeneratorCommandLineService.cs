using System;
using Devart.Shell.Studio;

namespace Devart.DataGenerator.Wcf.Services
{
  internal class DataGeneratorCommandLineService : IDataGeneratorCommandLineService
  {
    public int Execute(string[] arguments)
    {
      StudioShell shell = StudioShell.Current;
      if (shell == null)
        return 1;
      if (shell.MainForm != null && shell.MainForm.InvokeRequired)
        return (int)shell.MainForm.Invoke(new Func<int>(() => shell.ExecuteCommandLine(arguments)));
      return shell.ExecuteCommandLine(arguments);
    }
  }
}
