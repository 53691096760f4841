namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleSchema : DbObject, IContainerObject
  {
  }
}
