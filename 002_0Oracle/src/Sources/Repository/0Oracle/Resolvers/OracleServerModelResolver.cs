/*
 * Serves as the base and default resolver for the Oracle resolvers. For a table-source member
 * whose base parent is a parameter, GetParent returns the parameter's data type object.
 * ParentModel keeps the parameter, and the type inherits the parameter's RootUID when its own is
 * empty.
 */
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleServerModelResolver : ModelResolver
  {
    public OracleServerModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }

    #region ModelResolver Members

    protected override IDbObjectModel GetParent(BinderModelInfo modelInfo)
    {
      var parent = base.GetParent(modelInfo);
      if (parent != null && parent.Type == DbObjectType.Parameter && DbObjectType.TableSourceMembers.Contains(modelInfo.Model.Type))
      {
        var parameter = parent as ParameterModel;
        parent = parameter.DataType.Object;
        if (parent.RootUID == System.Guid.Empty)
          parent.RootUID = parameter.RootUID;
        modelInfo.ParentModel = parameter;
      }
      else
        modelInfo.ParentModel = parent;

      return parent;
    }

    #endregion
  }
}
