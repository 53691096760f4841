// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress is not served): the check state and edit value an editor subclass may take over (an edit value that is an object shows the state its Properties give it), and its editor kind.
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors
{
  public partial class CheckEdit
  {
    private object boundValue;

    public new virtual CheckState CheckState
    {
      get { return boundValue != null ? properties.GetCheckState(boundValue) : base.CheckState; }
      set { base.CheckState = value; }
    }

    protected virtual EditorClassInfo EditorClassInfo
    {
      get { return EditorRegistrationInfo.Default.Editors[EditorTypeName]; }
    }

    protected virtual void OnEditValueChanged()
    {
      if (boundValue != null)
        base.CheckState = properties.GetCheckState(boundValue);
      properties.RaiseEditValueChanged();
    }
  }
}
