// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo's search highlight (DevExpress is not served): the find panel does not highlight here, so there are no matched ranges.
using System.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class BaseEditViewInfo
  {
    public CharacterRange[] MatchedRanges
    {
      get { return null; }
    }

    public bool UseHighlightSearchAppearance { get; set; }
  }
}
