namespace Devart.SytaTor.DbObjects.Oracle
{
  public enum OracleIdentityGenerationType
  {
    ByDefault,
    Always
  }
}
