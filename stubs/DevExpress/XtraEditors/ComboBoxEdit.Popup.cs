// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress is not served): its editor kind, view info, a value that is no item of its list, and drop-down; the drop-down is the WinForms list, filled when it opens.
using System;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public partial class ComboBoxEdit
  {
    private BaseEditViewInfo viewInfo;
    private object valueObject;

    protected virtual EditorClassInfo EditorClassInfo
    {
      get { return EditorRegistrationInfo.Default.Editors[EditorTypeName]; }
    }

    protected internal BaseEditViewInfo ViewInfo
    {
      get
      {
        if (viewInfo == null)
          viewInfo = (BaseEditViewInfo)Activator.CreateInstance(EditorClassInfo.ViewInfoType, Properties);
        viewInfo.EditValue = EditValue;
        return viewInfo;
      }
    }

    protected virtual bool CanShowPopup
    {
      get { return Enabled; }
    }

    protected virtual void DoShowPopup()
    {
    }

    protected void DestroyPopupForm()
    {
    }
  }
}
