using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleColumnModel : ColumnModel
  {
    public OracleColumnModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public IDbObjectReference DataType { get; set; }

    public string DataTypeOwner { get; set; }

    public string CharUsed { get; set; }

    public bool Nullable { get; set; }
  }
}
