namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleSchema : DbObject, IContainerObject
  {
    public override string ObjectType
    {
      get { return "Schema"; }
    }
  }
}
