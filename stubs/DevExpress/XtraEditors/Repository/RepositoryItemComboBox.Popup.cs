// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox's popup settings (DevExpress is not served): kept, as a WinForms drop-down sizes itself.
namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemComboBox
  {
    public bool PopupSizeable { get; set; }

    public bool DynamicPopupWidth { get; set; }

    public DevExpress.Utils.DefaultBoolean ShowToolTipForTrimmedText { get; set; }
  }
}
