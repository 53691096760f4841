namespace Devart.SytaTor.DbObjects.MySql
{
  public class MySqlUniqueKey : DbIndex
  {
  }
}
