// Stand-in for DevExpress.Data.IDataColumnInfo (DevExpress is not served): a data column's caption and field name.
namespace DevExpress.Data
{
  public interface IDataColumnInfo
  {
    string Caption { get; }

    string FieldName { get; }
  }
}
