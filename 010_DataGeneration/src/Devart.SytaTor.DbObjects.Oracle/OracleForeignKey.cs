namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleForeignKey : DbForeignKey, IOracleConstraint
  {
    public bool Enabled { get; set; } = true;
  }
}
