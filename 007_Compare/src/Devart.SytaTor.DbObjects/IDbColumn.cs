namespace Devart.SytaTor.DbObjects
{
  public interface IDbColumn : IDbObject
  {
    IDbColumnType DataType { get; }

    bool Nullable { get; }

    bool IsAutoIncrement { get; }

    string DefaultValue { get; }
  }
}
