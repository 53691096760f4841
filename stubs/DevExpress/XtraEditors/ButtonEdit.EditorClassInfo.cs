// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress is not served): its editor kind and its view info, enabled as the editor is.
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public partial class ButtonEdit
  {
    private ButtonEditViewInfo viewInfo;

    protected virtual EditorClassInfo EditorClassInfo
    {
      get { return EditorRegistrationInfo.Default.Editors[EditorTypeName]; }
    }

    protected internal ButtonEditViewInfo ViewInfo
    {
      get
      {
        if (viewInfo == null)
          viewInfo = new ButtonEditViewInfo(Properties);
        viewInfo.Enabled = Enabled;
        return viewInfo;
      }
    }
  }
}
