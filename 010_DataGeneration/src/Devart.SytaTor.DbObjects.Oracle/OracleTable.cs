namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleTable : DbTable
  {
    public string TableType { get; set; }
  }
}
