// Stand-in for DevExpress.XtraEditors.PopupBaseEdit (DevExpress is not served): a button editor with a drop-down.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class PopupBaseEdit : ButtonEdit
  {
    public new RepositoryItemPopupBase Properties
    {
      get { return (RepositoryItemPopupBase) base.Properties; }
    }

    public virtual void ShowPopup()
    {
    }

    protected override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemPopupBase();
    }
  }
}
