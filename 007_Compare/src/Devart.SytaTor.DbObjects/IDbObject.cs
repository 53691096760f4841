namespace Devart.SytaTor.DbObjects
{
  public interface IDbObject
  {
    string Name { get; }

    string GetAlterText(IDbObject target, object options);
  }
}
