using System.Windows.Forms;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors;
using Xunit;

namespace Tests.Controls
{
  public class EditorsAndLayoutTests
  {
    [Fact]
    public void DCheckEditLeavesTheGrayedStateOutOfTheToggleUnlessAllowed()
    {
      using (DCheckEdit check = new DCheckEdit())
      {
        check.Properties.AllowGrayed = true;
        check.CheckState = CheckState.Unchecked;
        check.Toggle();
        Assert.Equal(CheckState.Checked, check.CheckState);
        check.Toggle();
        Assert.Equal(CheckState.Unchecked, check.CheckState);

        check.CheckState = CheckState.Checked;
        check.Properties.AllowToggleGrayed = true;
        check.Toggle();
        Assert.Equal(CheckState.Indeterminate, check.CheckState);

        check.Properties.ReadOnly = true;
        check.Toggle();
        Assert.Equal(CheckState.Indeterminate, check.CheckState);
      }
    }

    [Fact]
    public void PaddingsIndentWidensTheMarginByTwoDefaultIndentsAStep()
    {
      using (Label label = new Label { Margin = new Padding(1) })
      {
        Assert.Same(label, label.Indent(top: 2, left: 1));
        Assert.Equal(new Padding(9, 17, 1, 1), label.Margin);

        label.Indent(left: 1);
        Assert.Equal(new Padding(17, 17, 1, 1), label.Margin);

        label.Indent(AnchorStyles.Right | AnchorStyles.Bottom);
        Assert.Equal(new Padding(17, 17, 9, 9), label.Margin);
      }
    }
  }
}
