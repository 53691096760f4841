// Stand-in for DevExpress.XtraEditors.Filtering.FilterColumn (DevExpress is not served): a column offered by the filter builder.
namespace DevExpress.XtraEditors.Filtering
{
  public abstract class FilterColumn
  {
    public abstract string FieldName { get; }

    public abstract string ColumnCaption { get; }
  }
}
