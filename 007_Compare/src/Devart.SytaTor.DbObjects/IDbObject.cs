namespace Devart.SytaTor.DbObjects
{
  public interface IDbObject
  {
    string Name { get; }

    string Owner { get; }

    string SchemaName { get; }

    string FullName { get; }

    string ObjectType { get; }

    IDataConnectionSupport ConnectionSupport { get; }

    DbObjectLocation Location { get; }

    string GetAlterText(IDbObject target, object options);

    IDbObject CloneTo(IDbObject parent);
  }
}
