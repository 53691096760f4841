// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumnFilter (DevExpress is not served): whether a column may be filtered.
namespace DevExpress.XtraGrid.Columns
{
  public class OptionsColumnFilter
  {
    public bool AllowFilter { get; set; } = true;
  }
}
