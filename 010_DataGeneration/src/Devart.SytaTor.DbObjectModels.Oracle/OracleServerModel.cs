namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleServerModel : DbObjectModel
  {
    public OracleServerModel(ILocation location)
      : base(null, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Server; }
    }

    public int ServerVersion { get; set; }

    public string ServerName { get; set; }

    public string CurrentUser { get; set; }
  }
}
