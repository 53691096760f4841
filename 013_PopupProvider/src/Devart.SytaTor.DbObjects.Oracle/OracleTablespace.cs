namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleTablespace : DbObject
  {
    public string Status { get; set; }

    public string GetAlterText(IDbObject target)
    {
      return GetAlterText(target, null);
    }

    public override string GetAlterText(IDbObject target, object options)
    {
      return "ALTER TABLESPACE \"" + Name + "\" " + Status;
    }
  }
}
