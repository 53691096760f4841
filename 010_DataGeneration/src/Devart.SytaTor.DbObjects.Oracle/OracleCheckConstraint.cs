namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleCheckConstraint : DbCheckConstraint, IOracleConstraint
  {
    public bool Enabled { get; set; }
  }
}
