namespace Devart.SytaTor.DbObjects
{
  public class DbColumn : DbObject, IDbColumn
  {
    public DbDataType DataType { get; set; }

    IDbColumnType IDbColumn.DataType
    {
      get { return DataType; }
    }

    public string Collation { get; set; }

    public bool Nullable { get; set; }

    public bool IsAutoIncrement { get; set; }

    public string DefaultValue { get; set; }
  }
}
