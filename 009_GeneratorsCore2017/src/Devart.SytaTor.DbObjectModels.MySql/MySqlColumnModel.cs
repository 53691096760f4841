using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlColumnModel : DbObjectModel
  {
    public MySqlColumnModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Column; }
    }

    public IDbObjectReference DataType { get; set; }

    public bool Nullable { get; set; }

    public string DefaultValue { get; set; }

    public string Description { get; set; }

    public bool IsAutoIncrement { get; set; }

    public bool IsVirtual { get; set; }

    public MySqlComputedValuesStorageType ComputedValuesStorageType { get; set; }

    public string ComputeExpression { get; set; }

    public bool OnUpdateCurrentTimestamp { get; set; }

    public int RefSystemId { get; set; }
  }
}
