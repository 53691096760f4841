using System;
using System.Linq;
using System.Windows.Forms;
using bo;
using bs;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Xunit;

namespace Tests.Studio
{
  public class EnvironmentGeneralOptionsTests
  {
    [Fact]
    public void StartupActionChosenOnTheGeneralPageIsReadBackAsStartupMode()
    {
      object action = null;
      EventHandler apply = null;
      apply = (s, e) =>
      {
        Application.Idle -= apply;
        IOptionPage page = StudioShell.Current.OptionPages["EnvGeneral"]();
        page.LoadToControls();
        ComboBoxEdit startup = (ComboBoxEdit)((Control)page).Controls.Find("cmbStartup", true).Single();
        startup.SelectedItem = startup.Properties.Items.Cast<object>().Single(i => i.ToString() == StudioSR.StartPageCreateSql);
        page.ApplyChanges();
        action = ServiceManager.Options.GetValue("Shell", "StartupAction");
        ServiceManager.Options.SetValue("Shell", "StartupAction", ServiceManager.Options.GetDefaultValue("Shell", "StartupAction"));
        ((Control)page).Dispose();
        ServiceManager.Commands.InvokeCommand("Exit", "Standard");
      };
      ProductInfoProvider productInfo = new ProductInfoProvider();
      string name = productInfo.GetString(ProductInfoString.ProductName);
      using (StudioShell shell = new StudioShell(new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name }))
      {
        Application.Idle += apply;
        Assert.Equal(0, shell.Run(new string[0]));
      }
      ServiceManager.SyncInvoke = null;

      Assert.Equal(StartupMode.NewSql, (StartupMode)action);
    }
  }
}
