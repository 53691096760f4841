using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleRoleModel : DbObjectModel
  {
    private readonly List<OraclePermissionModel> objectPermissions = new List<OraclePermissionModel>();

    public OracleRoleModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.DatabaseRole; }
    }

    public IList<OraclePermissionModel> ObjectPermissions
    {
      get { return objectPermissions; }
    }

    public void AddObjectPermission(OraclePermissionModel permission)
    {
      objectPermissions.Add(permission);
    }
  }
}
