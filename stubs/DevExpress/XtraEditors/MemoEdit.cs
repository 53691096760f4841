// Stand-in for DevExpress.XtraEditors.MemoEdit (DevExpress is not served): a multi-line TextEdit with vertical scroll bar, taking Return.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class MemoEdit : TextEdit
  {
    public MemoEdit()
    {
      Multiline = true;
      AcceptsReturn = true;
      ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
    }

    public bool UseOptimizedRendering { get; set; }

    public override string EditorTypeName
    {
      get { return "MemoEdit"; }
    }

    public new RepositoryItemMemoEdit Properties
    {
      get { return (RepositoryItemMemoEdit)base.Properties; }
    }

    protected override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemMemoEdit();
    }

    protected override void OnPropertiesChanged()
    {
      base.OnPropertiesChanged();
      if (base.Properties is RepositoryItemMemoEdit memo)
      {
        ScrollBars = memo.ScrollBars;
        WordWrap = memo.WordWrap;
      }
    }
  }
}
