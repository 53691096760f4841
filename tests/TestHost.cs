using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.Studio;
using ed;
using Xunit;

namespace Tests
{
  internal static class TestHost
  {
    public static StudioInitParameters CreateParameters(string applicationName = null)
    {
      ProductInfoProvider productInfo = new ProductInfoProvider();
      string name = applicationName ?? productInfo.GetString(ProductInfoString.ProductName);
      return new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name };
    }

    public static void Run(Action firstIdle, Action<string> inOwnConfigFolder = null, string[] args = null, string applicationName = null)
    {
      Exception error = null;
      EventHandler handler = (s, e) =>
      {
        try
        {
          firstIdle();
        }
        catch (Exception ex)
        {
          error = ex;
        }
        StudioShell.Current.MainForm.Close();
      };
      string configFolder = null;
      SynchronizationContext context = SynchronizationContext.Current;
      SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
      Devart.SytaTor.Events.Shell.FirstIdle += handler;
      try
      {
        using (DataGeneratorShell shell = new DataGeneratorShell(CreateParameters(applicationName ?? (inOwnConfigFolder != null ? "SytaTorTest" + Guid.NewGuid().ToString("N") : null))))
        {
          configFolder = shell.ConfigFolder;
          Assert.Equal(0, shell.Run(args ?? new string[0]));
        }
        if (error == null && inOwnConfigFolder != null)
          inOwnConfigFolder(configFolder);
      }
      finally
      {
        Devart.SytaTor.Events.Shell.FirstIdle -= handler;
        SynchronizationContext.SetSynchronizationContext(context);
        ServiceManager.SyncInvoke = null;
        if (inOwnConfigFolder != null && configFolder != null && Directory.Exists(configFolder))
          Directory.Delete(configFolder, true);
      }
      if (error != null)
        throw new TargetInvocationException(error);
    }
  }
}
