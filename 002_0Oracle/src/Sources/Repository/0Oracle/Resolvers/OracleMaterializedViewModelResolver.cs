/*
 * Binds materialized views. After the base resolution, a Cluster reference is looked up by name
 * among the parent model's members of the reference's type. When a cluster is found, the model is
 * flagged NeedFix.
 */
using System.Linq;
using Devart.SytaTor.DbObjectModels;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleMaterializedViewModelResolver : OracleServerModelResolver
  {
    public OracleMaterializedViewModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.MaterializedView;


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      bool result = base.ResolveReference(modelInfo, reference);
      if (reference.Description == "Cluster")
        result &= ResolveClusterReference(modelInfo, reference);
      return result;
    }


    private bool ResolveClusterReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      var cluster = modelInfo.ParentModel.Members.GetMembersOfType(reference.Type).Where(m => IsNameEquals(m.Name, reference.Name)).FirstOrDefault();
      if (cluster == null)
        return false;

      // NeedFix is added only when a cluster was found and linked.
      modelInfo.Status |= BindStatus.NeedFix;
      reference.Object = cluster;
      return true;
    }
  }
}
