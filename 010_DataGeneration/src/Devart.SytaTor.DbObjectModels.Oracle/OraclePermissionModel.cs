using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OraclePermissionModel : DbObjectModel
  {
    public OraclePermissionModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Permission; }
    }
  }
}
