namespace Devart.SytaTor.DbObjects
{
  public interface IDbObject
  {
    string Name { get; }
  }
}
