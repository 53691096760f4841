using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Studio;
using Devart.SytaTor.Compare;
using Xunit;

namespace Tests.Compare
{
  public class DataCompareFontColorsOptionsTests
  {
    [Fact]
    public void TheFontsAndColorsPageChangesTheDifferentCellStyleOnlyWhenApplied()
    {
      TextElement discarded = null, applied = null;
      string changedGroup = null;
      bool fontEnabled = true;
      TestHost.Run(() =>
      {
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataComparisonCommon", new DataComparisonCommonOptionGroup());
        ServiceManager.Options.OptionsChanged += (sender, e) => changedGroup = e.OptionGroupId;
        foreach (bool apply in new[] { false, true })
        {
          using (DataCompareFontColorsOptions page = new DataCompareFontColorsOptions())
          {
            page.LoadToControls();
            fontEnabled = page.cbFontFamily.Enabled;
            Assert.Equal(new object[] { "CompareDiffValueCell" }, ((ListBox)page.Controls.Find("lbElements", true).Single()).Items.Cast<object>().ToArray());
            ((CheckBox)page.Controls.Find("cbBold", true).Single()).Checked = true;
            if (apply)
              page.ApplyChanges();
            else
              page.DiscardChanges();
          }
          if (apply)
            applied = (TextElement)ServiceManager.Options.GetValue("DataComparisonCommon", "CompareDiffValueCell");
          else
            discarded = (TextElement)ServiceManager.Options.GetValue("DataComparisonCommon", "CompareDiffValueCell");
        }
      });
      Assert.False(fontEnabled);
      Assert.Equal(FontStyle.Regular, discarded.FontStyle);
      Assert.Equal(FontStyle.Bold, applied.FontStyle);
      Assert.Equal("DataComparisonCommon", changedGroup);
    }
  }
}
