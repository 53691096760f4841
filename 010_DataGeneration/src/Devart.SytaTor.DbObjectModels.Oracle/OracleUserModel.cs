using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleUserModel : DbObjectModel
  {
    private readonly List<OraclePermissionModel> objectPermissions = new List<OraclePermissionModel>();

    public OracleUserModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.User; }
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
