/*
 * Binds Oracle object permissions. A User-typed ObjectOwner reference is matched by name against
 * the parent model's users; any other type is matched against its database roles. The matched
 * owner becomes the reference target and records the permission through AddObjectPermission. All
 * other references go to the base.
 */
using Devart.Shell;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OraclePermissionModelResolver : OracleServerModelResolver
  {
    public OraclePermissionModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.Permission;


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (reference.Description == "ObjectOwner")
        return ResolveOwnerReference(modelInfo, reference);
      return base.ResolveReference(modelInfo, reference);
    }


    private bool ResolveOwnerReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (reference.Type == DbObjectType.User)
      {
        // With the explicit cast in foreach, any member of this type that is not an
        // OracleUserModel throws InvalidCastException.
        foreach (OracleUserModel item in modelInfo.ParentModel.Members.GetMembersOfType(DbObjectType.User))
        {
          // The == operator compares names ordinally and case-sensitively, unlike the IsNameEquals
          // used by other resolvers.
          if (item.Name == reference.Name)
          {
            reference.Object = item;
            item.AddObjectPermission((OraclePermissionModel)modelInfo.Model);
            return true;
          }
        }
      }
      else
      {
        foreach (OracleRoleModel item in modelInfo.ParentModel.Members.GetMembersOfType(DbObjectType.DatabaseRole))
        {
          if (item.Name == reference.Name)
          {
            reference.Object = item;
            item.AddObjectPermission((OraclePermissionModel)modelInfo.Model);
            return true;
          }
        }
      }

      // When no owner of the expected kind matches, this returns false and the reference stays
      // unset.
      return false;
    }
  }
}
