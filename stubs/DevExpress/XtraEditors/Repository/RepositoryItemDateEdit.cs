// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress is not served): the settings of a date editor.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemDateEdit : RepositoryItemButtonEdit
  {
    public DefaultBoolean CalendarTimeEditing { get; set; } = DefaultBoolean.Default;

    public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
  }
}
