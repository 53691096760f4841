using System.Drawing;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  [OptionGroup(Name = "DataComparisonCommon", Feature = "DataComparerUI")]
  public class DataComparisonCommonOptionGroup : OptionGroupBase
  {
    public DataComparisonCommonOptionGroup()
    {
      AddOption("CompareDiffValueCell", new TextElement(Color.Black, Color.FromArgb(255, 224, 224), FontStyle.Regular));
    }
  }
}
