namespace Devart.SytaTor.DbObjects
{
  public interface IDbObject
  {
    string Name { get; }

    string Owner { get; }

    string FullName { get; }

    IDataConnectionSupport ConnectionSupport { get; }

    string ObjectType { get; }

    string Location { get; }

    string GetAlterText(IDbObject target, object options);
  }
}
