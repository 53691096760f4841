// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress is not served): a tree list column bound to a field.
namespace DevExpress.XtraTreeList.Columns
{
  public class TreeListColumn
  {
    public string FieldName { get; set; } = string.Empty;

    public string Caption { get; set; }

    public bool Visible { get; set; } = true;

    public int VisibleIndex { get; set; }

    public override string ToString()
    {
      return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }
  }
}
