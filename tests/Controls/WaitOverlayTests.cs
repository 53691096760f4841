using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Controls;
using Xunit;

namespace Tests.Controls
{
  public class WaitOverlayTests
  {
    [Fact]
    public void OverlayCoversTheControlWhileWaitingAndGoesAwayWhenClosed()
    {
      using (var form = new Form { Width = 400, Height = 300 })
      {
        var panel = new Panel { Dock = DockStyle.Fill };
        form.Controls.Add(panel);
        form.Show();

        WaitOverlayControlHandle handle = WaitOverlayControl.Show(panel);
        LoadingCircle overlay = panel.Controls.OfType<LoadingCircle>().Single();
        Assert.True(overlay.Visible);
        Assert.True(overlay.Active);
        Assert.Equal(panel.ClientSize, overlay.Size);

        WaitOverlayControl.Close(ref handle);
        Assert.Null(handle);
        Assert.False(overlay.Visible);
      }
    }

    [Fact]
    public void DelayedOverlayShowsOnlyAfterTheDelay()
    {
      using (var form = new Form())
      {
        var panel = new Panel { Dock = DockStyle.Fill };
        form.Controls.Add(panel);
        form.Show();

        WaitOverlayControlHandle handle = WaitOverlayControl.Show(panel, 300);
        Assert.Empty(panel.Controls.OfType<LoadingCircle>());
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < 800 && !panel.Controls.OfType<LoadingCircle>().Any())
        {
          Application.DoEvents();
          System.Threading.Thread.Sleep(10);
        }
        Assert.True(panel.Controls.OfType<LoadingCircle>().Single().Visible);
        WaitOverlayControl.Close(ref handle);
      }
    }
  }
}
