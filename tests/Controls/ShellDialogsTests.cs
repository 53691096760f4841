using System;
using System.Linq;
using System.Windows.Forms;
using bo;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Controls
{
  public class ShellDialogsTests
  {
    private class ProEditionProductInfo : global::Product.ProductInfo
    {
      public ProEditionProductInfo()
      {
        SetEdition("Pro");
      }
    }

    private static void RunShell(string command, string dialogName, Action<Form> act, IProductInfo productInfo = null)
    {
      bool invoked = false, done = false;
      EventHandler idle = (s, e) =>
      {
        if (done)
          return;
        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == dialogName);
        if (dialog == null)
        {
          if (!invoked)
          {
            invoked = true;
            StudioShell.Current.MainForm.BeginInvoke(new Action(() =>
            {
              ServiceManager.Commands.InvokeCommand(command, "Standard");
              done = true;
              ServiceManager.Commands.InvokeCommand("Exit", "Standard");
            }));
          }
          return;
        }
        if (!dialog.Visible)
          return;
        act(dialog);
      };
      productInfo = productInfo ?? new ProductInfoProvider();
      string name = productInfo.GetString(ProductInfoString.ProductName);
      using (StudioShell shell = new StudioShell(new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name }))
      {
        Application.Idle += idle;
        try
        {
          Assert.Equal(0, shell.Run(new string[0]));
        }
        finally
        {
          Application.Idle -= idle;
        }
      }
      ServiceManager.SyncInvoke = null;
    }

    [Fact]
    public void HelpAboutShowsTheProductNameVersionAndEdition()
    {
      string title = null, edition = null, version = null;
      IProductInfo info = null;
      RunShell("About", "AboutForm", dialog =>
      {
        info = ServiceManager.Shell.ProductInfo;
        title = dialog.Controls.Find("lbProductName", true).Single().Text;
        edition = dialog.Controls.Find("lbEditionText", true).Single().Text;
        version = dialog.Controls.Find("lbVersionText", true).Single().Text;
        dialog.Close();
      }, new ProEditionProductInfo());

      Assert.Equal(info.GetString(ProductInfoString.ProductTitle), title);
      Assert.Equal("Pro", info.GetString(ProductInfoString.Edition));
      Assert.Equal("Pro Edition", edition);
      Assert.StartsWith(string.Join(".", info.Version.Major, info.Version.Minor, info.Version.Build), version);
    }

    [Fact]
    public void ToolsOptionsLoadsTheEnvironmentGeneralPageAndAppliesIt()
    {
      object action = null;
      string[] tree = null;
      RunShell("Options", "OptionsDialog", dialog =>
      {
        TreeView pages = (TreeView)dialog.Controls.Find("tvPages", true).Single();
        tree = pages.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(c => "  " + c.Text))).ToArray();
        ComboBoxEdit startup = (ComboBoxEdit)dialog.Controls.Find("cmbStartup", true).Single();
        startup.SelectedItem = startup.Properties.Items.Cast<object>().Single(i => i.ToString() == StudioSR.StartPageCreateSql);
        ((Button)dialog.Controls.Find("btOk", true).Single()).PerformClick();
        action = ServiceManager.Options.GetValue("Shell", "StartupAction");
        ServiceManager.Options.SetValue("Shell", "StartupAction", ServiceManager.Options.GetDefaultValue("Shell", "StartupAction"));
      });

      Assert.Equal(new[] { "Environment", "  General" }, tree);
      Assert.Equal(StartupMode.NewSql, (StartupMode)action);
    }
  }
}
