using System.Drawing;
using System.IO;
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
    public void TheFontsAndColorsPageChangesTheDifferentCellStyleOnlyWhenAppliedAndTheStyleIsSaved()
    {
      TextElement discarded = null, applied = null;
      string changedGroup = null;
      DataComparisonCommonOptionGroup saved = new DataComparisonCommonOptionGroup();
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
      }, configFolder =>
      {
        OptionService service = new OptionService(Path.Combine(configFolder, "Options.xml"));
        service.AddOptionGroup("DataComparisonCommon", saved);
        service.Load();
      });
      Assert.False(fontEnabled);
      Assert.Equal(FontStyle.Regular, discarded.FontStyle);
      Assert.Equal(FontStyle.Bold, applied.FontStyle);
      Assert.Equal("DataComparisonCommon", changedGroup);
      Assert.Equal(FontStyle.Bold, saved.GetValue<TextElement>("CompareDiffValueCell").FontStyle);
    }
  }
}
