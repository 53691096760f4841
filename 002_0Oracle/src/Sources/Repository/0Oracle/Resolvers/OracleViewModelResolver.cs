/*
 * Completes view models after resolution. A view without columns is reported unresolved. Columns
 * lacking a TargetColumns reference are paired by position with the view's own TargetColumns
 * references.
 */
using System.Linq;
using Devart.SytaTor.DbObjectModels;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleViewModelResolver : OracleServerModelResolver
  {
    public OracleViewModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.View;


    protected override bool AfterResolve(BinderModelInfo modelInfo)
    {
      // The non-short-circuit & means base.AfterResolve always runs, even when the view has no
      // columns.
      return ResolveViewColumn(modelInfo) & base.AfterResolve(modelInfo);
    }


    private bool ResolveViewColumn(BinderModelInfo modelInfo)
    {
      var model = modelInfo.Model;
      var members = model.Members.GetMembersOfType(DbObjectType.Column);
      if (members.Count == 0)
        return false;
      if (members.All(x => x.GetReference("TargetColumns") != null))
        return true;

      var references = model.References.Where(x => x.Description == "TargetColumns").ToList();
      // Pairing happens only when the counts match: 3 columns with 2 references leaves the columns
      // as they are, yet it still returns true.
      if (members.Count == references.Count)
      {
        for (int i = 0; i < references.Count; i++)
        {
          if (members[i].GetReference("TargetColumns") == null)
            members[i].AddReference(references[i]);
        }
      }

      return true;
    }
  }
}
