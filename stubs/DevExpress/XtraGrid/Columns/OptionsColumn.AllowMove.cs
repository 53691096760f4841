// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumn (DevExpress is not served): whether the column can be dragged to another place.
namespace DevExpress.XtraGrid.Columns
{
  public partial class OptionsColumn
  {
    public bool AllowMove { get; set; } = true;
  }
}
