namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleIndex : DbIndex
  {
  }
}
