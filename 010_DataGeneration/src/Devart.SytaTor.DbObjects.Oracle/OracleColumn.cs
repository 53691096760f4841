namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleColumn : DbColumn
  {
    public OracleIdentityInfo IdentityInfo { get; set; }
  }
}
