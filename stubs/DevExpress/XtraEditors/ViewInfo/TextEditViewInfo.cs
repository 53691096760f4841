// Stand-in for DevExpress.XtraEditors.ViewInfo.TextEditViewInfo (DevExpress is not served): a text editor drawn in a cell, with search highlighting.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class TextEditViewInfo : BaseEditViewInfo
  {
    public TextEditViewInfo(RepositoryItem item) : base(item)
    {
    }

    public bool UseHighlightSearchAppearance { get; set; }
  }
}
