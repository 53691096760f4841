using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleUniqueKeyModel : DbObjectModel
  {
    public OracleUniqueKeyModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.UniqueKey; }
    }

    public IDbObjectReference RelatedIndex { get; set; }
  }
}
