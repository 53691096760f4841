// Stand-in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler (DevExpress is not served).
namespace DevExpress.XtraEditors.Controls
{
  public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
