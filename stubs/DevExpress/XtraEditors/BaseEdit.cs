// Stand-in for DevExpress.XtraEditors.BaseEdit (DevExpress is not served): an interface, not a class, because the editor stand-ins derive from different WinForms controls (TextBox, NumericUpDown, ComboBox, DateTimePicker) and so cannot share a base class.
namespace DevExpress.XtraEditors
{
  public interface BaseEdit
  {
    object EditValue { get; set; }
  }
}
