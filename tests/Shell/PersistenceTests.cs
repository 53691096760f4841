using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Microsoft.Win32;
using Xunit;

namespace Tests.Shell
{
  public class TestGlobalsService : IGlobalsService
  {
    public void Load()
    {
    }

    public void Unload()
    {
    }
  }

  public class PersistenceTests : IDisposable
  {
    private const string Root = "Software\\SytaTorTests\\";

    public PersistenceTests()
    {
      ServiceManager.RegisterService<IGlobalsService>(new TestGlobalsService());
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
      Registry.CurrentUser.DeleteSubKeyTree(Root.TrimEnd('\\'), false);
    }

    [Fact]
    public void WindowPlacementIsSavedAndRestored()
    {
      using (Form saved = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(20, 30, 300, 200) })
      using (Form restored = new Form())
      {
        RegUtils.SaveRegistryWindowInfo(Root + "Window", saved, LayoutInfo.Layout);

        Assert.True(RegUtils.LoadRegistryWindowInfo(Root + "Window", restored, LayoutInfo.Layout));
        Assert.Equal(new Rectangle(20, 30, 300, 200), restored.Bounds);
        Assert.Equal(FormStartPosition.Manual, restored.StartPosition);
      }
    }

    [Fact]
    public void VisibleRectangleKeepsItsLocation()
    {
      Rectangle rect = new Rectangle(10, 100, 300, 50);
      RegUtils.SaveRegistryRectInfo(Root + "Rect", rect);

      Rectangle loaded = Rectangle.Empty;
      RegUtils.LoadRegistryRectInfo(Root + "Rect", ref loaded);

      Assert.Equal(rect, loaded);
    }

    [Fact]
    public void TracerWritesItsLogAtTheConfiguredLevel()
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Root + "Options\\Shell"))
      {
        key.SetValue("TraceLevel", "Info");
        key.SetValue("DeleteAppLogFile", "False");
      }
      Directory.CreateDirectory(Tracer.LogFolder);

      Tracer.Configure(Root);
      Tracer.WriteInfoLine("opened {0}", "project.dgen");
      Tracer.WriteLine("verbose only");
      Trace.Flush();

      Assert.Equal(TraceLevel.Info, Tracer.Level);
      using (FileStream log = new FileStream(Tracer.LogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      {
        string text = new StreamReader(log).ReadToEnd();
        Assert.Contains("| info | opened project.dgen", text);
        Assert.DoesNotContain("verbose only", text);
      }
    }
  }
}
