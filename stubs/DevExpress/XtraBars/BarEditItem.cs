// Stand-in for DevExpress.XtraBars.BarEditItem (DevExpress is not served): an item holding an editor and its value.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
  public class BarEditItem : BarItem
  {
    public BarEditItem()
    {
    }

    public BarEditItem(BarManager manager)
      : base(manager)
    {
    }

    public BarEditItem(BarManager manager, RepositoryItem edit)
      : base(manager)
    {
      Edit = edit;
    }

    protected BarEditItem(BarManager manager, string editorName)
      : base(manager)
    {
    }

    public RepositoryItem Edit { get; set; }

    private object editValue;

    public bool AutoFillWidth { get; set; }

    public event System.EventHandler EditValueChanged;

    public object EditValue
    {
      get { return editValue; }
      set
      {
        if (Equals(editValue, value))
          return;
        editValue = value;
        EditValueChanged?.Invoke(this, System.EventArgs.Empty);
      }
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarEditItemLink(links, item, linkedObject);
    }
  }
}
