using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleMaterializedViewModel : DbObjectModel
  {
    public OracleMaterializedViewModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.MaterializedView; }
    }
  }
}
