using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using ed;
using Xunit;

namespace Tests.Studio
{
  public class SplashAndStatusBarTests
  {
    private static bool RunShowingSplash(string applicationName, bool turnSplashOff)
    {
      bool shown = false;
      EventHandler handler = (s, e) =>
      {
        shown = StudioShell.Current.Splash != null;
        Assert.True(!shown || StudioShell.Current.Splash.IsDisposed);
        if (turnSplashOff)
          ServiceManager.Options.SetValue("Shell", "ShowSplash", false);
        StudioShell.Current.MainForm.Close();
      };
      Devart.SytaTor.Events.Shell.FirstIdle += handler;
      try
      {
        using (DataGeneratorShell shell = new DataGeneratorShell(TestHost.CreateParameters(applicationName)))
          Assert.Equal(0, shell.Run(new string[0]));
      }
      finally
      {
        Devart.SytaTor.Events.Shell.FirstIdle -= handler;
        ServiceManager.SyncInvoke = null;
      }
      return shown;
    }

    [Fact]
    public void SplashShowsAtStartWhileItsOptionIsOn()
    {
      string name = "SytaTorTest" + Guid.NewGuid().ToString("N");
      string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Devart", name);
      try
      {
        Assert.True(RunShowingSplash(name, true));
        Assert.False(RunShowingSplash(name, false));
      }
      finally
      {
        if (Directory.Exists(folder))
          Directory.Delete(folder, true);
      }
    }

    [Fact]
    public void LicenceInfoShowsTheOwnersBadgeInTheStatusBar()
    {
      bool hiddenBefore = false;
      string text = null, toolTip = null;
      Image image = null;
      TestHost.Run(() =>
      {
        MainForm form = StudioShell.Current.MainForm;
        hiddenBefore = !form.LicenseBadge.Visible;
        Badges.BadgeRenderer renderer = new Badges.BadgeRenderer();
        Lazy<Image> circle = new Lazy<Image>(() => renderer.CircleBadge("Ann", "Lee", Color.SteelBlue, DevExpress.Utils.DPI.ScaleHelper.CreateScaleHelperByDPI(form)));
        ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("Ann Lee", "ann@example.com", "Subscription: 1/1/2030", false, true, null, circle, false, null));
        text = form.LicenseBadge.Text;
        toolTip = form.LicenseBadge.ToolTipText;
        image = form.LicenseBadge.Image;
      });

      Assert.True(hiddenBefore);
      Assert.Equal("Ann Lee", text);
      Assert.Equal("Ann Lee" + Environment.NewLine + "ann@example.com" + Environment.NewLine + "Subscription: 1/1/2030", toolTip);
      Assert.NotNull(image);
    }

    [Fact]
    public void StatusBarShowsTheStatusTextWhileItsOptionIsOn()
    {
      string text = null, position = null;
      bool shownByOption = false, hiddenByOption = false;
      TestHost.Run(() =>
      {
        shownByOption = StudioShell.Current.MainForm.StatusBar.Visible;
        ServiceManager.Options.SetValue("Shell", "ShowStatusBar", false);
        hiddenByOption = !StudioShell.Current.MainForm.StatusBar.Visible;
        ServiceManager.StatusBar.SetText("Populating table t1");
        ServiceManager.StatusBar.SetLineColumnChar(3, 7, 7);
        StatusStrip bar = StudioShell.Current.MainForm.StatusBar;
        text = bar.Items[0].Text;
        position = bar.Items[1].Text;
      }, folder => { });

      Assert.True(shownByOption);
      Assert.True(hiddenByOption);
      Assert.Equal("Populating table t1", text);
      Assert.Equal("Ln 3  Col 7  Ch 7", position);
    }
  }
}
