namespace Devart.SytaTor.DbObjects.MySql
{
  public class MySqlTrigger : DbObject
  {
    public string Event { get; set; }
  }
}
