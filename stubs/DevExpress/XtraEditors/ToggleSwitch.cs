// Stand-in for DevExpress.XtraEditors.ToggleSwitch (DevExpress is not served): an on/off CheckEdit.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class ToggleSwitch : CheckEdit
  {
    public override string EditorTypeName
    {
      get { return "ToggleSwitch"; }
    }

    public new RepositoryItemToggleSwitch Properties
    {
      get { return (RepositoryItemToggleSwitch)base.Properties; }
    }

    protected override RepositoryItemCheckEdit CreateProperties()
    {
      return new RepositoryItemToggleSwitch();
    }
  }
}
