namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleCheckConstraint : DbCheckConstraint
  {
    public bool Enabled { get; set; }
  }
}
