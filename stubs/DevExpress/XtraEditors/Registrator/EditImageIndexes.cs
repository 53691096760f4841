// Stand-in for DevExpress.XtraEditors.Registrator.EditImageIndexes (DevExpress is not served): the designer icon of each editor kind.
namespace DevExpress.XtraEditors.Registrator
{
  public enum EditImageIndexes
  {
    TextEdit,
    ButtonEdit,
    CheckEdit,
    ComboBoxEdit,
    DateEdit,
    HyperLinkEdit,
    ImageComboBoxEdit,
    MemoEdit,
    MRUEdit,
    ProgressBarControl,
    SpinEdit,
    TimeEdit,
    ToggleSwitch
  }
}
