namespace Devart.SytaTor.DbObjects
{
  public abstract class DbColumnType : DbDataType
  {
    public abstract bool IsKnownType { get; }

    public static explicit operator string(DbColumnType type)
    {
      return type.Name;
    }
  }
}
