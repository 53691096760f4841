namespace Devart.SytaTor.DbObjects.Oracle
{
  public interface IOracleConstraint
  {
    string Name { get; }

    bool Enabled { get; set; }
  }
}
