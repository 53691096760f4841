namespace Devart.SytaTor.Compare
{
  public class SchemaProjectSynchronizationStrategy : SchemaSynchronizationStrategy
  {
  }
}
