using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleTableModel : DbObjectModel
  {
    public OracleTableModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Table; }
    }
  }
}
