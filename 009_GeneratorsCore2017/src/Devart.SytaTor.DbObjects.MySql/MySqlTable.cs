namespace Devart.SytaTor.DbObjects.MySql
{
  public class MySqlTable : DbTable
  {
  }
}
