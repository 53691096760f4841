using System;
using System.Drawing;
using System.Windows.Forms;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Xunit;

namespace Tests.Studio
{
  public class StartPageTests
  {
    private const string ToolWindowId = "5C0E2A4B-9D61-4F7E-8B3A-1E6D7F20C9A4";

    [ToolWindow(Id = ToolWindowId)]
    public class PlainToolWindow : UserControl, IToolWindowControl
    {
      public IToolWindow Window { get; set; }

      public Size FloatingSize
      {
        get { return Size.Empty; }
      }

      public event EventHandler FloatingSizeChanged;
    }

    private class TestShell : StudioShell
    {
      public TestShell(StudioInitParameters parameters)
        : base(parameters)
      {
      }
    }

    [Fact]
    public void ToolWindowExportIsFoundByItsIdAndShownInTheMainWindow()
    {
      IToolWindow window = null;
      bool shownInMainForm = false;
      EventHandler show = null;
      show = (s, e) =>
      {
        Application.Idle -= show;
        window = ServiceManager.Windows.FindToolWindow(new Guid(ToolWindowId));
        window.Show();
        shownInMainForm = window.HostedControl.Parent == StudioShell.Current.MainForm && window.Visible;
        ServiceManager.Commands.InvokeCommand("Exit", "Standard");
      };
      ProductInfoProvider productInfo = new ProductInfoProvider();
      using (StudioShell shell = new TestShell(new StudioInitParameters(productInfo) { ApplicationName = "sytaTor Data Generator" }))
      {
        Application.Idle += show;
        Assert.Equal(0, shell.Run(new string[0]));
      }
      ServiceManager.SyncInvoke = null;

      Assert.IsType<PlainToolWindow>(window.HostedControl);
      Assert.Same(window, ((IToolWindowControl)window.HostedControl).Window);
      Assert.True(shownInMainForm);
    }
  }
}
