namespace Devart.SytaTor.DbObjects.MySql
{
  public class MySqlIndex : DbIndex
  {
  }
}
