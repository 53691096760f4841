/*
 * Resolves a database model's DefaultSchema reference to another database model; other references
 * go to the base. The full name picks the search scope: a non-empty first part selects the server
 * root with that name, and otherwise the model's own parent is used. With no scope found,
 * parentless root databases are searched, excluding the model itself.
 */
using System.Linq;
using Devart.SytaTor.DbObjectModels;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleSchemaModelResolver : OracleServerModelResolver
  {
    private IDbObjectModel initialServer;


    public OracleSchemaModelResolver(IIocContainer container, IObjectRepository repository, IDbObjectModel initialServer)
      : base(container, repository)
    {
      this.initialServer = initialServer;
    }


    public override DbObjectType ModelType => DbObjectType.Database;


    protected override bool AfterResolve(BinderModelInfo modelInfo)
    {
      return base.AfterResolve(modelInfo);
    }


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (reference.Description == "DefaultSchema")
        return ResolveSourceSchema(modelInfo, reference);

      return base.ResolveReference(modelInfo, reference);
    }


    private bool ResolveSourceSchema(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      var model = modelInfo.Model;
      var parent = modelInfo.ParentModel;
      var fullName = reference.GetFullName();
      // For example, full name ["SRV", "HR"] searches server SRV, while ["HR"] searches under the
      // model's own parent.
      if (fullName.Count > 1 && !string.IsNullOrEmpty(fullName[0]))
      {
        parent = Repository.GetRootObjects(DbObjectType.Server).FirstOrDefault(root => IsNameEquals(root.Name, fullName[0]));
      }
      else
      {
        parent = model.Parent.Object;
      }

      if (parent != null)
        reference.Object = parent.Members.GetMembersOfType(DbObjectType.Database).FirstOrDefault(db => IsNameEquals(db.Name, reference.Name));
      else
        reference.Object = Repository.GetRootObjects(DbObjectType.Database).FirstOrDefault(root =>
          !ReferenceEquals(root, model) && root.Parent.Object == null && IsNameEquals(root.Name, reference.Name));
      return reference.Object != null;
    }
  }
}
