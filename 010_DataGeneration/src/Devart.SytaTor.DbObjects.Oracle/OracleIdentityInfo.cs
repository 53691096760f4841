namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleIdentityInfo
  {
    public OracleIdentityGenerationType GenerationType { get; set; }
  }
}
