/*
 * Binds unique keys: unresolved TargetColumns references whose type includes Column go to the base
 * column resolution, and all others to the general base path.
 */
using Devart.SytaTor.DbObjectModels;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleUniqueKeyModelResolver : OracleServerModelResolver
  {
    public OracleUniqueKeyModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.UniqueKey;


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (IsColumnReferences(reference))
        return base.ResolveColumnReferences(modelInfo, reference);

      return base.ResolveReference(modelInfo, reference);
    }


    private bool IsColumnReferences(IDbObjectReference reference)
    {
      // A reference whose Object is already set goes down the general path.
      return reference.Object == null && reference.Type.Contains(DbObjectType.Column) && reference.Description == "TargetColumns";
    }
  }
}
