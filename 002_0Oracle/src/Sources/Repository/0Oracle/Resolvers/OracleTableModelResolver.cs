/*
 * Resolves table models; it only sets ModelType, so binding otherwise follows the server resolver
 * and base behaviour.
 */
using Devart.SytaTor.DbObjectModels;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleTableModelResolver : OracleServerModelResolver
  {
    public OracleTableModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.Table;
  }
}
