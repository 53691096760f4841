namespace Devart.SytaTor.DbObjects
{
  public interface IDbObject
  {
  }
}
