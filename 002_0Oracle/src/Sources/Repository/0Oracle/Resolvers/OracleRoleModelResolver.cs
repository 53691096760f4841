/*
 * Binds server roles. An ObjectOwner reference is matched by exact, case-sensitive name to a user
 * of the parent model. That user becomes the reference target and also gets a new reference back
 * to the role, so the link runs both ways.
 */
using Devart.Shell;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleRoleModelResolver : OracleServerModelResolver
  {
    public OracleRoleModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.ServerRole;


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (reference.Description == "ObjectOwner")
        return ResolveOwnerReference(modelInfo, reference);
      return base.ResolveReference(modelInfo, reference);
    }


    private bool ResolveOwnerReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      foreach (OracleUserModel item in modelInfo.ParentModel.Members.GetMembersOfType(DbObjectType.User))
      {
        if (item.Name == reference.Name)
        {
          reference.Object = item;
          // The new reference carries only its Object here; no name or description is set.
          var member = new DbObjectReference();
          member.Object = modelInfo.Model;
          item.AddReference(member);
          return true;
        }
      }

      // When no user matches, this returns false.
      return false;
    }
  }
}
