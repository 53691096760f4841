namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleTrigger : DbObject
  {
    public string Event { get; set; }
  }
}
