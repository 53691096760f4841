namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlServerModel : DbObjectModel
  {
    public MySqlServerModel(ILocation location)
      : base(null, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Server; }
    }

    public string SqlMode { get; set; }
  }
}
