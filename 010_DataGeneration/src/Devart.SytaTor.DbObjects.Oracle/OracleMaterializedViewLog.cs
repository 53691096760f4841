namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleMaterializedViewLog : DbObject
  {
    public string Master { get; set; }

    public override string ObjectType
    {
      get { return "MaterializedViewLog"; }
    }
  }
}
