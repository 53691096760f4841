using System;
using System.Linq;
using System.Windows.Forms;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Xunit;

namespace Tests.Studio
{
  public class StudioShellTests
  {
    private static StudioInitParameters CreateParameters()
    {
      ProductInfoProvider productInfo = new ProductInfoProvider();
      string name = productInfo.GetString(ProductInfoString.ProductName);
      return new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name };
    }

    [Fact]
    public void StartRefusesWithoutLicence()
    {
      using (StudioShell shell = new StudioShell(CreateParameters()))
        Assert.Throws<OperationCanceledException>(() => shell.Start());
      ServiceManager.SyncInvoke = null;
    }

    [Fact]
    public void BehindTheCheckTheMainWindowOpensWithMenusAndCloses()
    {
      string[] menus = null;
      bool exitEnabled = false;
      EventHandler close = null;
      close = (s, e) =>
      {
        Application.Idle -= close;
        MainForm form = StudioShell.Current.MainForm;
        menus = form.MainMenu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenu.Items[0];
        form.UpdateItems(file.DropDownItems);
        exitEnabled = file.DropDownItems.Cast<ToolStripItem>().Any(i => i.Text == "E&xit" && i.Enabled);
        ServiceManager.Commands.InvokeCommand("Exit", "Standard");
      };
      using (StudioShell shell = new StudioShell(CreateParameters()))
      {
        Application.Idle += close;
        Assert.Equal(0, shell.Run(new string[0]));

        Assert.Equal(new[] { "&File", "&Edit", "&View", "&Tools", "&Window", "&Help" }, menus);
        Assert.True(exitEnabled);
        Assert.NotNull(ServiceManager.GetService<IIocContainer>());
        Assert.Equal("sytaTor Data Generator", ServiceManager.Shell.ApplicationName);
      }
      ServiceManager.SyncInvoke = null;
    }

    [Fact]
    public void UnknownCommandLineVerbFails()
    {
      using (StudioShell shell = new StudioShell(CreateParameters()))
        Assert.Equal(1, shell.Run(new[] { "/nosuchverb" }));
      ServiceManager.SyncInvoke = null;
    }
  }
}
