using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlViewModel : DbObjectModel
  {
    public MySqlViewModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.View; }
    }

    public string CheckOptionValue { get; set; }

    public SqlSecurityMode Security { get; set; }

    public IDbObjectReference Owner { get; set; }

    public string SqlMode { get; set; }
  }
}
