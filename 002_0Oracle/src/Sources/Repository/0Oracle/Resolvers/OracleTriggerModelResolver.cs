using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleTriggerModelResolver : OracleServerModelResolver
  {
    public OracleTriggerModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.Trigger;


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      bool result = base.ResolveReference(modelInfo, reference);
      if (reference.Description == "TargetObject")
        result &= ResolveTargetOfTrigger(modelInfo, reference);
      return result;
    }


    private bool ResolveTargetOfTrigger(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      var model = modelInfo.Model;
      var parent = modelInfo.ParentModel;
      bool isResolved;
      isResolved = reference.Object != null;
      if (isResolved && modelInfo.Status.HasFlag(BindStatus.NeedFix))
        //In case of loading only schema model - there is no target objects of other schemas.
        //So DependObject field of targetObject should be restored in other case.
        return true;

      if (isResolved)
      {
        modelInfo.Status |= BindStatus.NeedFix;
        reference.Object.AddDependency(model);
      }
      return isResolved;
    }
  }
}
