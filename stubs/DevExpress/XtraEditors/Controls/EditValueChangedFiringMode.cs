// Stand-in for DevExpress.XtraEditors.Controls.EditValueChangedFiringMode (DevExpress is not served): whether EditValueChanged comes at once or after a pause in typing.
namespace DevExpress.XtraEditors.Controls
{
  public enum EditValueChangedFiringMode
  {
    Default,
    Buffered
  }
}
