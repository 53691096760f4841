using System;
using System.Drawing;
using System.Windows.Forms;
using bs;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.Studio;
using Microsoft.Win32;
using Xunit;

namespace Tests.Controls
{
  public class SizeableDialogTests : IDisposable
  {
    private const string ApplicationName = "SytaTorDialogTests";

    private class PlacedDialog : SizeableDialog
    {
      public PlacedDialog()
      {
        Name = "PlacedDialog";
        StartPosition = FormStartPosition.Manual;
        LayoutInfo = LayoutInfo.LocationSize;
      }
    }

    public SizeableDialogTests()
    {
      ServiceManager.RegisterService<IShell>(new ShellService(new StudioInitParameters(new ProductInfoProvider()) { ApplicationName = ApplicationName }));
      ServiceManager.RegisterService<IGlobalsService>(new GlobalsService());
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
      Registry.CurrentUser.DeleteSubKeyTree("Software\\Devart\\" + ApplicationName, false);
    }

    [Fact]
    public void PlacementSavedOnCloseIsRestoredWhenTheDialogOpensAgain()
    {
      Rectangle placement = new Rectangle(40, 50, 320, 240);
      using (PlacedDialog dialog = new PlacedDialog())
      {
        dialog.Show();
        dialog.Bounds = placement;
        dialog.Close();
      }

      using (PlacedDialog dialog = new PlacedDialog())
      {
        dialog.Show();
        Assert.Equal(placement.Location, dialog.Location);
        Assert.InRange(dialog.Width, placement.Width - 1, placement.Width + 1);
        Assert.InRange(dialog.Height, placement.Height - 1, placement.Height + 1);
        dialog.Close();
      }
    }
  }
}
